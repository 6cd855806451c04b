// Stand-in for Acr.Logging: a message goes to the debug output, as the library writes it there.
using System.Diagnostics;

namespace Acr.Logging
{
    public static class Log
    {
        public static void Info(string category, string message)
        {
            Debug.WriteLine(category + ": " + message);
        }
    }
}
