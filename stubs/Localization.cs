// Stand-in for I2 Localization's manager (I2.Loc): reads the game's translation table, the
// Localization.csv that ships beside the game (a term a row, a language a column).
namespace I2.Loc
{
    public static class LocalizationManager
    {
        static readonly string[][] table = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization.csv"))
            .Select(l => l.Split(',')).ToArray();

        public static string CurrentLanguage = table[0][1];

        public static bool HasLanguage(string Language, bool AllowDiscartingRegion = true, bool Initialize = true) =>
            Array.IndexOf(table[0], Language) > 0;

        public static string GetTermTranslation(string Term, bool FixForRTL = false, int maxLineLengthForRTL = 0)
        {
            int column = Array.IndexOf(table[0], CurrentLanguage);
            var row = table.Skip(1).FirstOrDefault(r => r[0] == Term);
            return row == null || column < 1 ? null : row[column];
        }
    }
}
