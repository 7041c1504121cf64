/*
 * TextMesh Pro input validator that appends only the digits 0 to 9 and moves the caret forward by
 * one. Any other character returns the null character and leaves the text unchanged.
 */
using System;
using UnityEngine;


namespace TMPro
{
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
               
        public override char Validate(ref string text, ref int pos, char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                text += ch.ToString();
                pos += 1;
                
                return ch;
            }

            return (char)0;
        }
    }
}
