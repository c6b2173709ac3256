using System;
using System.Linq.Expressions;


namespace NorveVo
{
    namespace DP_Aux_Decode
    {
        //Enum for Command Type
        /*
        Retrieve Address
        Normal Transaction
        I2C Transaction
        */
        public enum CommandType
        {
            /// <summary>
            /// UNKNOWN = 0 is the default, so an unset command type reads as UNKNOWN.
            /// </summary>
            UNKNOWN = 0,
            NATIVE_AUX = 1,
            I2C_TRANSACTION = 2,
        }

        //Enum for Command Direction
        /*
        REQUEST
        REPLY
        */
        public enum CommandDirection
        {
            /// <summary>
            /// REQUEST is 0 and therefore the default; NONE is 2.
            /// </summary>
            REQUEST = 0,
            REPLY = 1,
            NONE = 2,
        }
    }
}
