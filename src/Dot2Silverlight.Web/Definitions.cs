/*
 * Holds the dot executable path: the DotPath app setting, else a fixed default.
 */
using System;

namespace Dot2Silverlight.Web
{
    public class Definitions
    {
        public static String DOT_PATH = System.Web.Configuration.WebConfigurationManager.AppSettings["DotPath"] ?? @"C:\Program Files (x86)\Graphviz2.26.3\bin\dot.exe";
    }
}
