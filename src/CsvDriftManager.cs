using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level table, Resources/csv/drift_levels.csv: one row per level with its sector count,
/// watch count and target score.
/// </summary>
public class CsvDriftManager
{
    public class DriftLevel
    {
        public string level;
        public string sectors;
        public string watch;
        public string target;
    }

    public static List<DriftLevel> levels = LoadLevels();

    /// <summary>
    /// The row of that level, or null when the table has none.
    /// </summary>
    public static DriftLevel Find_level(string level)
    {
        return levels.Find(row => row.level == level);
    }

    static List<DriftLevel> LoadLevels()
    {
        List<DriftLevel> rows = new List<DriftLevel>();
        foreach (string[] cells in ReadRows("csv/drift_levels"))
        {
            rows.Add(new DriftLevel { level = cells[0], sectors = cells[1], watch = cells[2], target = cells[3] });
        }
        return rows;
    }

    /// <summary>
    /// The cells of each row of a CSV text asset, the header left out.
    /// </summary>
    public static List<string[]> ReadRows(string path)
    {
        List<string[]> rows = new List<string[]>();
        string[] lines = Resources.Load<TextAsset>(path).text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim() != "")
            {
                rows.Add(lines[i].Trim().Split(','));
            }
        }
        return rows;
    }
}
