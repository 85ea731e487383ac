using System;

namespace ZalsaVel.Utilities
{
    public static class CommandLineUtils
    {
        /// <summary>
        /// Returns the first argument which does not start with / or -
        /// </summary>
        /// <param name="args"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetDefault(string[] args, string defaultValue)
        {
            string retval = defaultValue;
            foreach (string arg in args)
            {
                // A bare value counts: {"-log", "c:\bk"} yields "c:\bk".
                if (!arg.StartsWith("-") && !arg.StartsWith("/"))
                {
                    retval = arg;
                    break;
                }
            }

            return retval;
        }


        /// <summary>
        /// Parses command line arguments for any of the possible commands
        /// (commands are all arguments which start with either / or -)
        /// </summary>
        /// <param name="args">the command line arguments</param>
        /// <param name="defaultValue">what should be returned if no arguments are found in args</param>
        /// <param name="commandSwitches">possible command switches</param>
        /// <returns>value of first possible argument or default value if none found</returns>
        public static string GetCommand(string[] args, string defaultValue, params string[] commandSwitches)
        {
            string retval = defaultValue;
            bool foundSwitch = false;

            foreach (string arg in args)
            {
                foreach (string curCommand in commandSwitches)
                {
                    if (arg.ToUpper().StartsWith(curCommand.ToUpper()))
                    {
                        // Only the switch's length is cut, so the value keeps its original case.
                        retval = arg.Substring(curCommand.Length);
                        foundSwitch = true;
                        break;
                    }
                }

                if (foundSwitch)
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Takes the switches as one comma-separated string, e.g. "-log,/log".
        /// </summary>
        public static bool IsCommand(string[] args, string commandSwitch)
        {
            return IsCommand(args, commandSwitch.Split(new char[] { ',' }));
        }

        /// <summary>
        /// Requires whole-argument, case-insensitive equality, so "-logfile" doesn't match "-log".
        /// </summary>
        public static bool IsCommand(string[] args, params string[] commandSwitches)
        {
            foreach (string arg in args)
            {
                foreach (string curSwitch in commandSwitches)
                {
                    if (arg.ToUpper() == curSwitch.ToUpper())
                        return true;
                }
            }

            return false;
        }
    }
}
