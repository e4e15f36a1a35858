using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace MonitoringService.Helper
{
    public class AddOnHelper
    {
        private static readonly Regex TrailingNumber = new Regex(@"(\d+)$");

        /// <summary>
        /// Reduces each add-on name to the number it ends with, e.g. "AddOn_4711" to 4711; a name
        /// without such a number is left out.
        /// </summary>
        public IEnumerable<int> MinifyList(string[] addOns)
        {
            var result = new List<int>();

            foreach (var addOn in addOns.Where(a => a != null))
            {
                var match = TrailingNumber.Match(addOn.Trim());
                if (match.Success && int.TryParse(match.Value, out var number))
                {
                    result.Add(number);
                }
            }

            return result;
        }
    }
}
