// Stand-in for the licence check. The real licence format and its validation can't be had here,
// so this refuses every licence and key: the program always runs in demonstration mode.
namespace ReusableLibrary
{
    public static class Licensing
    {
        public static bool LicenceIsValid(string licence)
        {
            return false;
        }
    }
}
