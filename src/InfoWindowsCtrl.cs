using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog with one or two message lines whose two buttons call the named methods on a target by
/// SendMessage and then close it. The dialog comes from the prefab loaded with
/// Resources.Load(dialogName); without such a prefab a plain dialog is built in its place.
/// </summary>
public class InfoWindowsCtrl : MonoBehaviour
{
	/// <summary>
	/// The open dialog, or null.
	/// </summary>
	public static InfoWindowsCtrl sington;

	public Text info;
	public Text info2;
	public Button okButton;
	public Button cancelButton;

	GameObject target;
	string okMethod;
	string cancelMethod;

	/// <summary>
	/// Opens dialogName with message; OK calls okMethod and the other button otherMethod on target
	/// (an empty name only closes). onlyOk hides the other button.
	/// </summary>
	public static void AddInfo(GameObject target, string message, string okMethod, bool onlyOk, string otherMethod, string dialogName)
	{
		InfoWindowsCtrl dialog = Open(dialogName, false);
		dialog.info.text = message;
		dialog.Bind(target, okMethod, false, otherMethod, onlyOk);
	}

	/// <summary>
	/// Opens the two-line dialog "DialogNewInfo"; each button can be hidden with its flag.
	/// </summary>
	public static void AddNewInfo(GameObject target, string info, string info2, string method1, bool hideButton1, string method2, bool hideButton2)
	{
		InfoWindowsCtrl dialog = Open("DialogNewInfo", true);
		dialog.info.text = info;
		dialog.info2.text = info2;
		dialog.Bind(target, method1, hideButton1, method2, hideButton2);
	}

	static InfoWindowsCtrl Open(string dialogName, bool twoLines)
	{
		if (sington != null)
		{
			sington.Close();
		}
		GameObject prefab = Resources.Load(dialogName) as GameObject;
		GameObject dialog = prefab != null ? Instantiate(prefab) as GameObject : Build(twoLines);
		dialog.name = dialogName;
		dialog.SetActive(true);
		sington = dialog.GetComponent<InfoWindowsCtrl>();
		return sington;
	}

	/// <summary>
	/// The plain dialog: message line(s) and OK and Cancel buttons.
	/// </summary>
	static GameObject Build(bool twoLines)
	{
		InfoWindowsCtrl dialog = new GameObject().AddComponent<InfoWindowsCtrl>();
		dialog.info = AddChild<Text>(dialog, "Info");
		if (twoLines)
		{
			dialog.info2 = AddChild<Text>(dialog, "Info2");
		}
		dialog.okButton = AddChild<Button>(dialog, "Ok");
		dialog.cancelButton = AddChild<Button>(dialog, "Cancel");
		return dialog.gameObject;
	}

	static T AddChild<T>(InfoWindowsCtrl dialog, string name) where T : Component
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(dialog.transform);
		return child.AddComponent<T>();
	}

	void Bind(GameObject target, string okMethod, bool hideOk, string cancelMethod, bool hideCancel)
	{
		this.target = target;
		this.okMethod = okMethod;
		this.cancelMethod = cancelMethod;
		okButton.gameObject.SetActive(!hideOk);
		cancelButton.gameObject.SetActive(!hideCancel);
		okButton.onClick.AddListener(OnOk);
		cancelButton.onClick.AddListener(OnCancel);
	}

	public void OnOk()
	{
		Close();
		Call(okMethod);
	}

	public void OnCancel()
	{
		Close();
		Call(cancelMethod);
	}

	void Call(string method)
	{
		if (!string.IsNullOrEmpty(method) && target != null)
		{
			target.SendMessage(method);
		}
	}

	void Close()
	{
		if (sington == this)
		{
			sington = null;
		}
		Destroy(gameObject);
	}
}
