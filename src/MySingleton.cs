/// <summary>
/// The game state kept across scene loads: one instance for the whole run, made on first use.
/// </summary>
public class MySingleton
{
    private static MySingleton instance;

    public static MySingleton Instance
    {
        get
        {
            if (instance == null)
                instance = new MySingleton();
            return instance;
        }
    }

    // Null until a door sets it.
    public string Name_scene { get; set; }
    public bool On_fear { get; set; }
    public bool Lantern_on { get; set; }
    public bool Is_running { get; set; }
    public bool Panic { get; set; }
    public bool Onstairs { get; set; }
    public bool Stairs { get; set; }
    public bool Key1 { get; set; }
    public bool Key2 { get; set; }
    public bool Key3 { get; set; }
    public bool Key4 { get; set; }
    public bool Sewers { get; set; }
    public bool Been_in_sewers { get; set; }
    public bool Been_in_2nd_floor { get; set; }
    public bool Door_already_fall { get; set; }
    public bool Door_attic_open { get; set; }
    public bool Door_lock { get; set; }
}
