/// <summary>
/// A rented robot in a garage bay.
/// </summary>
internal class RentalGarageData
{
}
