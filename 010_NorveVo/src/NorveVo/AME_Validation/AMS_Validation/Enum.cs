/*
 * Internal class with only an empty constructor; inside this namespace the simple name Enum refers
 * to it rather than System.Enum.
 */
using System;
namespace NorveVo.AMS_validation
{
    internal class Enum 
    {
        public Enum() { }

    }
}
