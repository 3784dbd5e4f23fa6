/// <summary>
/// Holds models, each with a Nume string and a Consumabil integer array.
/// </summary>
public class Necesar
{
    public Model[] Model;
}
public class Model
{
    public string Nume;
    public int[] Consumabil;
}
