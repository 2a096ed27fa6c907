using System.Text;

namespace Solnonex.Platform.Windows.Diagnostics;

public static class Diagnostics
{
    public static void RecordCrash(Exception exception)
    {
        try
        {
            StringBuilder builder = new();
            // The timestamp uses the round-trip "O" format in UTC, so it reads the same whatever
            // the local time zone.
            builder.Append(DateTimeOffset.UtcNow.ToString("O")).Append('\n');

            // The loop walks the whole InnerException chain, outermost first, with a blank line
            // between exceptions.
            for (Exception? current = exception; current is not null; current = current.InnerException)
            {
                builder.Append(current.GetType().FullName).Append('\n')
                    .Append(current.StackTrace).Append("\n\n");
            }

            Directory.CreateDirectory(WindowsPlatform.DataDirectory());
            // Every crash overwrites the single file, so only the most recent crash is kept.
            File.WriteAllText(Path.Combine(WindowsPlatform.DataDirectory(), "last-crash.txt"), builder.ToString());
        }
        catch
        {
            // Reporting failures must never mask the original fatal error.
        }
    }
}
