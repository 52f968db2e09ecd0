/*
 * Carries one parameter's name, value and OleDbType together and reports whether that type is one
 * of the character types.
 */
using System;
using ObmeVex.Classes;
using System.Data.OleDb;


namespace ObmeVex.Classes
{
    public class ChangeParameterData
    {
        public string Name;
        public object Value;
        public OleDbType ParameterOleDbType;

        /// <summary>
        /// Stores the three arguments as given, with no checks, so the value may be null and need
        /// not agree with the type.
        /// </summary>
        public ChangeParameterData(string name, object value, OleDbType parameterOleDbType)
        {
            Name = name;
            Value = value;
            ParameterOleDbType = parameterOleDbType;
        }

        /// <summary>
        /// True only for Char, VarChar and LongVarChar and their wide forms WChar, VarWChar and
        /// LongVarWChar; any other type, BSTR included, gives false.
        /// </summary>
        public bool ParameterIsStringType()
        {
            bool returnValue = false;
            if (this.ParameterOleDbType == OleDbType.Char ||
                this.ParameterOleDbType == OleDbType.LongVarChar ||
                this.ParameterOleDbType == OleDbType.LongVarWChar ||
                this.ParameterOleDbType == OleDbType.VarChar ||
                this.ParameterOleDbType == OleDbType.VarWChar ||
                this.ParameterOleDbType == OleDbType.WChar)
            {
                returnValue = true;
            }
            return returnValue;
        }
    }
}
