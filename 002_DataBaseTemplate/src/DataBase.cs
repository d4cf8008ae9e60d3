/// <summary>
/// One database of the server, shown by its name.
/// </summary>
public class DataBase
{
    public string Name { get; set; }

    public override string ToString()
    {
        return Name;
    }
}
