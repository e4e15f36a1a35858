/*
 * Immutable pair of offline and online counts with a multi-line, brace-delimited text form.
 */
using System.Text;

namespace MonitoringService.Entities
{
    public class StartXentrySensorData
    {
        public StartXentrySensorData(int offline, int online)
        {
            Offline = offline;
            Online = online;
        }

        public int Offline { get; }
        public int Online { get; }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();

            // Yields four lines: a header, one indented line per count, and a closing brace with
            // no trailing newline.
            stringBuilder.AppendLine("StartXentrySensorData {");
            stringBuilder.AppendLine($"  Offline: {Offline}");
            stringBuilder.AppendLine($"  Online: {Online}");
            stringBuilder.Append("}");

            return stringBuilder.ToString();
        }
    }
}
