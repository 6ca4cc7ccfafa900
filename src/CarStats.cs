public class CarStats
{
    /// <summary>
    /// Id of the car driven, a row of the car table.
    /// </summary>
    public static int currentCar;
}
