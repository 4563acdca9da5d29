/*
 * Declares horizontal and vertical alignment choices, each with three positions.
 */
using UnityEngine;

namespace MelvaVio.IndicText
{
    public enum EHorizantalAlignment
    {
        Left,
        Center,
        Right
    }

    public enum EVerticalAlignment
    {
        Top,
        Middle,
        Bottom
    }

    
    
}
