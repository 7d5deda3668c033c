/*
 * Turns a freshly spawned popup prefab into floating text that faces the camera, animates and then
 * removes itself. Awake copies the per-request numbers from the PopupManager found by tag, and
 * Start picks a layout by the inspector-set id, sets text and colour and starts iTween tweens.
 * Most branches register KillPopupText on "kill popup text", which the manager broadcasts before
 * each new popup. The popup therefore ends either when its fade or scale tween calls back, or when
 * a newer popup replaces it.
 */
using UnityEngine;

public class PopupText : MonoBehaviour {
	public string id;
	private PopupManager pm;
	private TextMesh tm;
	private float xRot = 90f;
	private GameObject camTarget;
	private float camYRot;
	private float zRot;
	private int life, shield, energy, damage;
	private string costType;

	void Awake () {
		// Needs an object tagged "manager" carrying a PopupManager already in the scene; without
		// one, FindGameObjectWithTag returns null and this line throws.
		pm = (PopupManager)GameObject.FindGameObjectWithTag("manager").GetComponent("PopupManager");
		tm = (TextMesh)GetComponent("TextMesh");
		// Awake runs inside the manager's Instantiate, so these are the request that spawned this
		// popup, even when another request of the same kind follows in the same frame.
		life = pm.life;
		shield = pm.shield;
		energy = pm.energy;
		damage = pm.damage;
		costType = pm.costType;
	}
	
	/// <summary>
	/// The request's own values were copied in Awake; the costs, damages, texts, colours and
	/// timings are read from pm here.
	/// </summary>
	void Start () {
		// Yaw plus 180 turns the text toward the camera; for example, a camera yaw of 30 gives a
		// popup yaw of 210, while the x tilt of 90 keeps it flat.
		camYRot = GameObject.FindGameObjectWithTag("camera").transform.eulerAngles.y;
		
		float yRot = camYRot + 180f;
		gameObject.transform.eulerAngles = new Vector3(xRot, yRot, zRot);	
	
		switch (id) {
			case "life":
				// A positive amount gets a plus sign (5 becomes "+5 H" with the default hpText). A
				// negative value carries its own minus from ToString (-2 becomes "-2 H"), and 0
				// falls to the scale branch.
				if (life > 0) {
					//	Add reciever function. Remove if it exsits.
					Messenger.Broadcast("kill popup text", MessengerMode.DONT_REQUIRE_LISTENER);
					Messenger.AddListener("kill popup text", KillPopupText);
					tm.text = "+" + life.ToString() + pm.hpText;
					// The material ends on the secondary colour, and colorFrom starts from the
					// type colour and eases back to it, giving a short flash.
					gameObject.renderer.material.color = pm.secondaryTextColor;
					iTween.colorFrom(gameObject, pm.flashLength*2, null, pm.lifeTextColor, pm.easingType);
					// The tween's end callback KillPopupText removes the listener as well as
					// destroying the object.
					iTween.fadeTo(gameObject, pm.length*2, null, 0, pm.easingType, "KillPopupText", null);
				}
				else {
					//	Add reciever function.
					Messenger.AddListener("kill popup text", KillPopupText);
					tm.text = life.ToString() + pm.hpText;
					gameObject.renderer.material.color = pm.secondaryTextColor;
					iTween.colorFrom(gameObject, pm.flashLength*2, null, pm.lifeTextColor, pm.easingType);
					iTween.scaleFrom(gameObject, pm.length*2, null, Vector3.zero, pm.scaleEasingType, "KillPopupText", null);
				}
				break;
			case "shield":
				if (shield > 0) {
					tm.text = "+" + shield.ToString();
					gameObject.renderer.material.color = pm.secondaryTextColor;
					iTween.colorFrom(gameObject, pm.flashLength*2, null, pm.shieldTextColor, pm.easingType);
					// This branch registers no listener, so it ends through DestroyMe, which
					// leaves the Messenger untouched.
					iTween.fadeTo(gameObject, pm.length*2, null, 0, pm.easingType, "DestroyMe", null);		
				}
				else {
					//	Add reciever function.
					Messenger.AddListener("kill popup text", KillPopupText);
					tm.text = shield.ToString() + pm.spText;
					gameObject.renderer.material.color = pm.secondaryTextColor;
					iTween.colorFrom(gameObject, pm.flashLength*2, null, pm.shieldTextColor, pm.easingType);
					iTween.scaleFrom(gameObject, pm.length*2, null, Vector3.zero, pm.scaleEasingType, "KillPopupText", null);
				}
				break;
			case "energy":
				//	Add reciever function.
				Messenger.AddListener("kill popup text", KillPopupText);
				// The cost shown is read from pm's selected costs at Start, keyed by the costType
				// copied in Awake. For example, "move2" with selectedMove2Cost 3 shows "3 E" with
				// the default apText.
				switch (costType) {
					case "attack1":
						tm.text = pm.selectedAttack1Cost.ToString() + pm.apText;
						break;
					case "attack2":
						tm.text = pm.selectedAttack2Cost.ToString() + pm.apText;
						break;
					case "attack3":
						tm.text = pm.selectedAttack1Cost.ToString() + pm.apText;
						break;
					case "attack4":
						tm.text = pm.selectedAttack1Cost.ToString() + pm.apText;
						break;
					case "move1":
						tm.text = pm.selectedMove1Cost.ToString() + pm.apText;
						break;
					case "move2":
						tm.text = pm.selectedMove2Cost.ToString() + pm.apText;
						break;
					case "move3":
						tm.text = pm.selectedMove3Cost.ToString() + pm.apText;
						break;
					case "rotate1":
						tm.text = pm.selectedRotate1Cost.ToString() + pm.apText;
						break;
					case "rotate2":
						tm.text = pm.selectedRotate2Cost.ToString() + pm.apText;
						break;
					case "energy":
						tm.text = "+" + energy.ToString() + pm.apText;
						break;
					// An unknown cost type leaves the prefab's own text in place.
					default:
						Debug.LogError("No such cost type in PopupManager. Cost type = " + costType);
						break;
				}
				gameObject.renderer.material.color = pm.secondaryTextColor;
				iTween.colorFrom(gameObject, pm.flashLength, null, pm.energyTextColor, pm.easingType);
				MoveUp();
				iTween.fadeTo(gameObject, pm.length, null, 0, pm.easingType, "KillPopupText", null);
				break;
			case "ally":
				//	Add reciever function.
				Messenger.AddListener("kill popup text", KillPopupText);
				// The ally, occupied and objective popups set no text and show whatever text the
				// prefab already holds.
				gameObject.renderer.material.color = pm.secondaryTextColor;
				MoveUp();
				iTween.fadeTo(gameObject, pm.length, null, 0, pm.easingType, "KillPopupText", null);	
				break;
			case "occupied":
				//	Add reciever function.
				Messenger.AddListener("kill popup text", KillPopupText);
				gameObject.renderer.material.color = pm.secondaryTextColor;
				MoveUp();
				iTween.fadeTo(gameObject, pm.length, null, 0, pm.easingType, "KillPopupText", null);
				break;
			case "objective":
				//	Add reciever function.
				Messenger.AddListener("kill popup text", KillPopupText);
				gameObject.renderer.material.color = pm.secondaryTextColor;
				MoveUp();
				iTween.fadeTo(gameObject, pm.length*2, null, 0, pm.easingType, "KillPopupText", null);
				break;
			case "damage":
				//	Add reciever function.
				Messenger.AddListener("kill popup text", KillPopupText);
				// Damage figures come from the selected attack values that pm stores through
				// "selected attack", apart from attack4, which reads pm.selectedAttack4.
				switch (costType) {
					case "attack1":
						tm.text = pm.selectedAttack1.ToString() + pm.damageText;
						break;
					case "attack2":
						tm.text = pm.selectedAttack2.ToString() + pm.damageText;
						break;
					case "attack3":
						tm.text = pm.selectedAttack2.ToString() + pm.damageText;
						break;
					case "attack4":
						tm.text = pm.selectedAttack4.ToString() + pm.damageText;
						break;
					default:
						Debug.LogWarning("No such cost type in PopupManager. Cost type = " + costType);
						break;
				}
				gameObject.renderer.material.color = pm.secondaryTextColor;
				iTween.colorFrom(gameObject, pm.flashLength, null, pm.damageTextColor, pm.easingType);
				MoveUp();
				iTween.fadeTo(gameObject, pm.length, null, 0, pm.easingType, "KillPopupText", null);
				break;
			case "shield max":
				//	Add reciever function.
				Messenger.AddListener("kill popup text", KillPopupText);
				tm.text = "+" + shield.ToString() + pm.spText;
				gameObject.renderer.material.color = pm.secondaryTextColor;
				iTween.colorFrom(gameObject, pm.flashLength, null, pm.shieldTextColor, pm.easingType);
				iTween.fadeTo(gameObject, pm.length*2, null, 0, pm.easingType, "KillPopupText", null);
				break;
			case "energy max":
				//	Add reciever function.
				Messenger.AddListener("kill popup text", KillPopupText);
				tm.text = "+" + energy.ToString() + pm.apText + pm.maxText;
				gameObject.renderer.material.color = pm.secondaryTextColor;
				iTween.colorFrom(gameObject, pm.flashLength, null, pm.energyTextColor, pm.easingType);
				iTween.fadeTo(gameObject, pm.length*2, null, 0, pm.easingType, "KillPopupText", null);
				break;
			case "damage up":
				//	Add reciever function.
				Messenger.AddListener("kill popup text", KillPopupText);
				tm.text = "+" + damage.ToString() + pm.damageText;
				gameObject.renderer.material.color = pm.secondaryTextColor;
				iTween.colorFrom(gameObject, pm.flashLength, null, pm.damageTextColor, pm.easingType);
				iTween.fadeTo(gameObject, pm.length*2, null, 0, pm.easingType, "KillPopupText", null);
				break;
			default:
				Debug.LogError("Wrong id on " + name + ". Error by PopupText");
				break;
		}
	}
	
	void Update() {
		// Re-reading the camera yaw every frame keeps the text facing a camera that turns while
		// the popup is alive.
		camYRot = GameObject.FindGameObjectWithTag("camera").transform.eulerAngles.y;		
		float yRot = camYRot + 180f;
		gameObject.transform.eulerAngles = new Vector3(xRot, yRot, zRot);	
	}
	
	void MoveUp() {
		// The target is fixed from the position at call time; for example, y 0.25 with move 0.5
		// rises to 0.75 over pm.length, running alongside the fade of the same length.
		iTween.moveTo(
			gameObject,
			pm.length,
			null,
			new Vector3(transform.position.x, transform.position.y + pm.move, transform.position.z),
			pm.easingType
		);
	}
	
	void FadeIn() {
		iTween.fadeFrom(gameObject, pm.length, null, 0, pm.easingType);
	}
	
	void ScaleDestroy() {
		iTween.scaleFrom(gameObject, (pm.length*1.55f), null, Vector3.zero, pm.scaleEasingType, "DestroyMe", null);
	}

	//	Add again and again. Infinite loop. So destroy the function first.
	void KillPopupText() {
		// KillPopupText is reached both from the broadcast and from a tween callback, and in each
		// case the delegate leaves the Messenger before the object is destroyed.
		Messenger.RemoveListener("kill popup text", KillPopupText);
		DestroyMe();
	}
	
	void DestroyMe() {
		// Ends the popup without touching the Messenger, for endings where no "kill popup text"
		// listener was added.
		Destroy(gameObject);
	}
}
