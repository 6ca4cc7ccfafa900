using System.Collections.Generic;

/// <summary>
/// The car table, Resources/csv/garage_cars.csv: one row per car with its hp and drift stats.
/// </summary>
public class CsvGarageManager
{
    public class GarageCar
    {
        public string id;
        public string hp;
        public string drift;
    }

    static List<GarageCar> cars = LoadCars();

    /// <summary>
    /// The row of that car, or null when the table has none.
    /// </summary>
    public static GarageCar Find_id(string id)
    {
        return cars.Find(row => row.id == id);
    }

    static List<GarageCar> LoadCars()
    {
        List<GarageCar> rows = new List<GarageCar>();
        foreach (string[] cells in CsvDriftManager.ReadRows("csv/garage_cars"))
        {
            rows.Add(new GarageCar { id = cells[0], hp = cells[1], drift = cells[2] });
        }
        return rows;
    }
}
