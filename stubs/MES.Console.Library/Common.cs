// Plain stand-in for the console host's common library (Lorvolin.MES.Common.Library), which can't be had.
using System;
using System.Security;

namespace Lorvolin.MES.Common.Library
{
    public class Xml
    {
        Xml(string value) { Value = value; }

        public string Value { get; private set; }

        /// <summary>An Xml of any text, escaped into one element.</summary>
        public static Xml Format(string text)
        {
            return new Xml("<text>" + SecurityElement.Escape(text) + "</text>");
        }
    }

    public static class Logger
    {
        public static void Log(string id, Exception ex)
        {
            System.Console.Error.WriteLine(id + ": " + ex);
        }
    }
}
