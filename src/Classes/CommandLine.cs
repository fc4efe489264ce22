using System;

namespace UnionOfflineInstaller.Classes
{
    /// <summary>
    /// The program's arguments, each in the form -NAME:VALUE.
    /// </summary>
    public class CommandLine
    {
        private string[] args;

        public CommandLine(string[] args)
        {
            this.args = args;
        }

        /// <summary>
        /// Returns the value of -NAME:VALUE with the name in any case, or null.
        /// </summary>
        public string GetVariableString(string name)
        {
            string prefix = "-" + name + ":";
            foreach (string arg in this.args)
            {
                if (arg.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                    return arg.Substring(prefix.Length);
            }
            return null;
        }
    }
}
