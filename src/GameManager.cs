using UnityEngine;

/// <summary>
/// Holds what the scenes share: the card counters, the cow's wanted foods, the eating bar and the
/// start of a Drag1 drag. There is one instance for the whole run; it is made on first use and kept
/// across scene loads.
/// </summary>
public class GameManager : MonoBehaviour {

	static GameManager instance;
	public int counter_drum;
	public int counter_goat;
	public int counter_rat;
	public int counter_berry;
	public int counter_grapes;
	public int fruit_wanted;
	public int self_fruit_wanted;
	public float fill_amount;
	public Vector3 is_old_position;

	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = new GameObject ("GameManager").AddComponent<GameManager> ();
				DontDestroyOnLoad (instance.gameObject);
			}
			return instance;
		}
	}
}
