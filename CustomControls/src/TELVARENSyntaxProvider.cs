using ActiveDatabaseSoftware.ActiveQueryBuilder;

namespace CustomControls
{
    /// <summary>
    /// Syntax of the CONNX SQL dialect for the query builder: identifiers are quoted with double
    /// quotes, as in "Database"."dbo"."Table".
    /// </summary>
    public class TELVARENSyntaxProvider : BaseSyntaxProvider
    {
        public override string QuoteBegin
        {
            get { return "\""; }
        }

        public override string QuoteEnd
        {
            get { return "\""; }
        }
    }
}
