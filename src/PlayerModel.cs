/// <summary>
/// One shared settings object, whose look sensitivity starts at 0.5.
/// </summary>
public class PlayerModel {
	public static PlayerModel instance = new PlayerModel();
	public float sensitivity = 0.5f;
}
