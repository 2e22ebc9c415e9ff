/*
 * Writes controller parameters and measured or desired point series to text files, and reads a
 * comma-separated list of numbers back. Any file or parse error is rethrown as a plain Exception
 * whose message names the file and carries only the original error text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace DomainLayer.Models.Device
{
    public static class ControllerParamsExporter
    {
        public static void save_ControllerParams(Dictionary<string, string> AllControlParamaters, string FILENAME)
        {
            List<string> ALLCONTROLLERPARAMS = new List<string>();
            try
            {
                foreach (var controlParam in AllControlParamaters)
                {
                    // KeyValuePair.ToString yields text like "[kp, 2]". The added "\n" plus the
                    // line break from WriteAllLines leaves an empty line after each entry.
                    ALLCONTROLLERPARAMS.Add(controlParam.ToString() + "\n");
                }
                // WriteAllLines replaces any existing file with the same name.
                System.IO.File.WriteAllLines(FILENAME, ALLCONTROLLERPARAMS);
            }
            catch (Exception e)
            {
                throw new Exception("not able to save to " + FILENAME + "file, contact to your Admin. "+ "System Error description: \n" + e.Message);
            }
        }

        public static void save_SetPoints(List<double> yValues, List<double> xValues, List<double> yValuesDesired, List<double> xValuesDesired, string FILENAME)
        {
            // Each double is formatted with the current culture, so a culture using a decimal
            // comma writes 1.5 as 1,5 inside this comma-joined list.
            string yArray = "Y axis measured position points     ["  + String.Join(",", yValues.ToArray()) + "]";
            string xArray = "X axis measured time points     [" + String.Join(",", xValues.ToArray()) + "]";
            string yArray2 = "Y axis desired position points     [" + String.Join(",", yValuesDesired.ToArray()) + "]";
            string xArray2 = "X axis desired position points     [" + String.Join(",", xValuesDesired.ToArray()) + "]";

            // Puts one blank line inside each pair of arrays and three blank lines between the
            // measured and the desired block.
            string outputString = yArray + "\n\n" + xArray + "\n\n\n\n" + yArray2 + "\n\n" + xArray2;
            try
            {
                System.IO.File.WriteAllText(FILENAME, outputString);
            }
            catch (Exception e)
            {
                throw new Exception("not able to save to " + FILENAME + "file, contact to your Admin. " + "System Error description: \n" + e.Message);
            }

        }
        public static void save_ResonancePoints(List<double> yValues, List<double> xValues, string FILENAME)
        {
            string yArray = "Y axis measured position points     [" + String.Join(",", yValues.ToArray()) + "]";
            string xArray = "X axis measured time points     [" + String.Join(",", xValues.ToArray()) + "]";
            string outputString = yArray + "\n\n" + xArray;
            try
            {
                System.IO.File.WriteAllText(FILENAME, outputString);

            }
            catch(Exception e)
            {
                throw new Exception("not able to save to " + FILENAME + "file, contact to your Admin. " + "System Error description: \n" + e.Message);
            }

        }

        /// <summary>
        /// Expects the file to hold only numbers separated by commas, not the labelled, bracketed
        /// layout that save_SetPoints writes.
        /// </summary>
        public static List<double> load_SetPoints(string FILENAME)
        {
            try{
                string readFile = File.ReadAllText(FILENAME);
                // Trim strips newlines, carriage returns and NUL only at the ends, while spaces
                // are removed everywhere. For example, "1, 2.5,3\n" becomes the entries "1", "2.5"
                // and "3".
                List<string> yValues = readFile.Trim(new Char[] { '\n', '\r', '\0' }).Replace(" ", "").Split(new Char[] { ',' }).ToList();
                List<double> yValues_double = new List<double>();
                for (int i = 0; i < yValues.Count; i++)
                {
                    // An empty file yields a single empty entry that fails here, and any one
                    // non-numeric entry fails the whole load.
                    yValues_double.Add(Convert.ToDouble(yValues[i]));
                }
                return yValues_double;
            }catch(Exception e)
            {
                throw new Exception("not able to open/create/load " + FILENAME + "file, contact to your Admin. " + "System Error description: \n" + e.Message);
            }
            
        }

    }
}
