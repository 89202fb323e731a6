/*
 * Plain data record for one printable part: its name, dynamic flag and count, program and user
 * selection flags, and visibility.
 */
namespace DrasaVex.Client.PrintDoc.Visual
{
    using System;
    
    class PrintingPart
    {
        public String Name;
        public Boolean IsDynamic;
        public UInt32 DynamicsCount;
        public Boolean AllowedByProgram;
        public Boolean CheckByUser;
        public Boolean Hidden;
    
        public override string ToString()
        {
            return Name;
        }
    }
}
