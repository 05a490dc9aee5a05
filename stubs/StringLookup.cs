// Stand-in for the add-in's hidden string table. By the owner's rule its strings stay hidden: it
// holds no text and no decoder, so every lookup throws, and a job that needs a hidden string stops
// there.
using System;

namespace StringTables
{
    public static class StringLookup
    {
        public static string kePZsLRkOn(int id)
        {
            throw new NotSupportedException("Hidden string " + id + " is not available.");
        }
    }
}
