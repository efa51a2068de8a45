/// <summary>
/// Holds the tag, object and scene name strings used across the scripts. Each must match the name
/// set in the Unity editor exactly, because the lookups compare plain strings.
/// </summary>
public class Tags {

    public static string MORE_PLATFORMS_TAG = "MorePlatforms";
    public static string CHANGE_BG_TAG = "ChangeBG";
    public static string DEACTIVE_PLATFORM = "DeactivePlatform";

    /// <summary>
    /// These are GameObject names used with GameObject.Find, not tags.
    /// </summary>
    public static string LEVEL_GENERATOR_OBJ = "Level Generator";
    public static string BGSCROLLER_FRONT_OBJ = "BGFront";
    public static string BGSCROLLER_FRONTCORR_OBJ = "BGFrontCorrecao";
    public static string BGSCROLLER_BACK_OBJ = "BGBack";

    public static string COLLECTABLES = "Collectables";
    public static string ENEMIES = "Enemys";
    public static string BARREIRAS = "Barreiras";
    public static string BALAO = "Balao";
    public static string RUA = "Rua";

    public static string PAO = "Pao";
    public static string DOLAR = "Dolar";
    public static string CLT = "CLT";

    // MENUS OBG
    public static string GAMEPLAYSCENE = "Brasilia";
    public static string MAINMENU = "MainMenu";
    public static string FINALMENU = "FinalMenu";
}
