// Stand-in for the maker's library outside this program: the product's licence key template.
using SoftActivate.Licensing;

namespace telmeren.Ikelo.Tools
{
    public static class LicenseChecker
    {
        public static LicenseTemplate KeyTemplate
        {
            get { return new LicenseTemplate(); }
        }
    }
}
