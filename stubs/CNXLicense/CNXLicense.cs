// Stand-in for the CONNX licence server (CNXLicense): GetLicense always refuses, so nothing that
// needs a licence is enabled. ReleaseLicense only notes that it was called.
namespace CNXLicense
{
    public enum LicensingCodes : short
    {
        EXCEL = 1
    }

    public interface LicenseServer
    {
        int GetLicense(short licensingCode);
        void ReleaseLicense();
    }

    public class LicenseServerClass : LicenseServer
    {
        public bool Released { get; private set; }

        public int GetLicense(short licensingCode)
        {
            return 0;
        }

        public void ReleaseLicense()
        {
            Released = true;
        }
    }
}
