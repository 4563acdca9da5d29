/*
 * Lists the script categories Latin, Telugu and Tamil, plus None and Other.
 */
using UnityEngine;


public enum EUnicodeTableType
{
    None,
    Latin,
    Telugu,
    Tamil,
    Other
}
