// Stand-in for the table of strings the code hides: it decodes nothing and returns the number
// it is given as text.
namespace EncodedStrings
{
    public static class StringLookup
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
