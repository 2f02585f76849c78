using System.Collections.Generic;

/// <summary>
/// One CSV text of the data base, split into rows and comma-separated cells. Blank lines are
/// skipped; a trailing carriage return is dropped.
/// </summary>
public class TextFile
{
    public string[] lines;

    public TextFile(string info)
    {
        List<string> list = new List<string>();
        foreach (string line in info.Split('\n'))
        {
            string row = line.TrimEnd('\r');
            if (row.Length > 0)
            {
                list.Add(row);
            }
        }
        lines = list.ToArray();
    }

    public string[][] Cells
    {
        get
        {
            string[][] cells = new string[lines.Length][];
            for (int i = 0; i < lines.Length; i++)
            {
                cells[i] = lines[i].Split(',');
            }
            return cells;
        }
    }
}
