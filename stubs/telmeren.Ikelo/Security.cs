// Stand-in for the maker's library outside this program. What Decrypt would decrypt are hidden
// strings, so this stand-in decodes nothing and returns its input unchanged.
namespace telmeren.Security
{
    public static class Encryptor
    {
        public static string Decrypt(string text)
        {
            return text;
        }
    }
}
