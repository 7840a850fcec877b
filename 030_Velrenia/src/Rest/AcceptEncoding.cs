/*
 * Flag set of accepted compressions, so Deflate | Gzip gives 3.
 */
using System;

namespace Rest
{
    [Flags]
    public enum AcceptEncoding
    {
        None = 0,
        Deflate = 1,
        Gzip = 2
    }
}
