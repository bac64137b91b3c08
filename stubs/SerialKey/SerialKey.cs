// Stand-in for the maker's offline serial check, which can't be had here. It refuses every
// serial, so the licence check stays in force: no serial registers without the server.
namespace FensaRa
{
    public class SerialKey
    {
        public bool TestSerialKey(string sn)
        {
            return false;
        }
    }
}
