using System;

namespace Pritalia.BSLineDis.Example
{
    /// <summary>
    /// Plays the point-of-sale page's part: each line "Method argument" calls that IComObject method by its name.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            IComObject control = new LineDisPosCom();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] parts = line.Split(new[] { ' ' }, 2);
                object[] args = parts.Length > 1 ? new object[] { parts[1] } : null;
                Console.WriteLine(typeof(IComObject).GetMethod(parts[0]).Invoke(control, args));
            }
        }
    }
}
