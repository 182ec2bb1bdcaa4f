/*
 * Declares PrintList and Formwork1 with empty bodies, so calling either does nothing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MelveLor.Printer
{
    class SendPrint
    {
        public static void PrintList(List<List<string>> list)
        {
        }
        static void Formwork1()
        {
        }
    }
}
