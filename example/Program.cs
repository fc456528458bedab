// The start: it plays the engine's part, building each level's objects as its scene would, and the
// player's, with commands typed one a line: click NAME, drag PIECE SLOT, call NAME MESSAGE,
// wait SECONDS and show NAME.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Main builds the world once, then runs one command per input line until input ends or a
	/// command makes the game quit.
	/// </summary>
	public static void Main ()
	{
		Mulai();
		string baris;
		while (!Application.quit && (baris = Console.ReadLine()) != null) Jalankan(baris);
	}

	// A start of the program: nothing is left of an earlier one but the saved PlayerPrefs.
	public static void Mulai ()
	{
		// The builder must be set before the level is requested, because the Frame below is what
		// calls it to build the "Main" objects.
		Application.levelBuilder = Bangun;
		Application.quit = false;
		// Every GameObject goes, kept ones included, so a new start shares nothing with an earlier
		// one; the array is a copy, so Destroy removing entries from GameObject.all does not
		// disturb this loop.
		foreach (GameObject g in Resources.FindObjectsOfTypeAll(typeof(GameObject))) GameObject.Destroy(g);
		// LoadLevel only records the name: the Frame that follows destroys what is left, calls
		// Bangun("Main") and runs that level's first frame.
		Application.LoadLevel("Main");
		Application.Frame();
	}

	public static void Jalankan (string baris)
	{
		// Words are split on single spaces; the first is the command and the rest, rejoined, is
		// the name, so "click Pengaturan Musik" finds the object with the space in its name.
		string[] kata = baris.Trim().Split(' ');
		string nama = string.Join(" ", kata.Skip(1));
		switch (kata[0])
		{
			case "click": Cari(nama)?.SendMessage("OnClick"); break;
			case "drag": Seret(Cari(kata.ElementAtOrDefault(1)), Cari(kata.ElementAtOrDefault(2))); break;
			// The last word is the message and the words between are the name: "call Back loop"
			// sends loop to Back.
			case "call": Cari(string.Join(" ", kata.Skip(1).SkipLast(1)))?.SendMessage(kata.Last()); break;
			case "wait": for (float t = float.Parse(nama); t > 0.01f; t -= Time.deltaTime) Application.Frame(); break;
			case "show": Tampilkan(Cari(nama)); break;
			default: Console.WriteLine("no command " + kata[0]); break;
		}
		// Every command, even an unknown one, ends with one frame, so a click's effects reach the
		// scripts' Update before the next command.
		Application.Frame();
		if (Application.quit) Console.WriteLine("the game quits");
	}

	static GameObject Cari (string nama)
	{
		// Unlike GameObject.Find, this also matches inactive objects; with duplicate names the
		// earliest created wins.
		GameObject found = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().FirstOrDefault(g => g.name == nama);
		if (found == null) Console.WriteLine("no object " + nama);
		return found;
	}

	// The finger presses the piece, moves it onto the slot and lets go; the engine reports the slot
	// that the piece enters.
	static void Seret (GameObject potongan, GameObject slot)
	{
		if (potongan == null || slot == null) return;
		// A single OnDrag moves the piece by the whole gap, e.g. piece 2 at (2,0,0) onto b3 at
		// (3,2,0) is a move of (1,2); z is dropped by Vector2.
		Vector3 awal = potongan.transform.localPosition, geser = slot.transform.localPosition - awal;
		potongan.SendMessage("OnPress", true);
		potongan.SendMessage("OnDrag", new Vector2(geser.x, geser.y));
		// The trigger is sent only if the piece really arrived, so a piece that did not move, such
		// as one already on the slot or one whose drag did not move it, enters no slot.
		if (geser != default && potongan.transform.localPosition == slot.transform.localPosition)
			potongan.SendMessage("OnTriggerEnter", slot.GetComponent<Collider>());
		potongan.SendMessage("OnPress", false);
	}

	static void Tampilkan (GameObject g)
	{
		if (g == null) return;
		Console.WriteLine(g.name + (g.activeSelf ? " is active" : " is inactive"));
		// DeclaredOnly lists each component's own public members, not inherited ones such as
		// gameObject or name.
		BindingFlags publik = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		foreach (Component c in g.GetComponents<Component>())
		{
			Console.WriteLine("  " + c.GetType().Name);
			foreach (FieldInfo f in c.GetType().GetFields(publik)) Console.WriteLine("    " + f.Name + " = " + f.GetValue(c));
			foreach (PropertyInfo p in c.GetType().GetProperties(publik)) Console.WriteLine("    " + p.Name + " = " + p.GetValue(c));
		}
	}

	// The objects of each level that the scripts look up, with the fields that the inspector sets.
	static void Bangun (string level)
	{
		// "Main" is the menu; any other name is an animal's level, whose label shows the name in
		// capitals.
		if (level == "Main")
		{
			new GameObject("ValueTemporary").AddComponent<valuetemporary>();
			new GameObject("Pengaturan Musik").AddComponent<pengaturanmusik>();
			foreach (string hewan in new[] { "kucing", "monyet" })
			{
				GameObject gambar = new GameObject("GambarBinatang");
				gambar.AddComponent<UISprite>().spriteName = hewan;
				gambar.AddComponent<eventclick>();
			}
			new GameObject("Exit").AddComponent<navigasi>();
			new GameObject("Window Panel");
			new GameObject("keterangan");
			new GameObject("OK").AddComponent<eventket>();
			return;
		}
		GameObject label = new GameObject("Ejaan");
		label.AddComponent<UILabel>().text = level.ToUpper();
		label.AddComponent<ejaan>();
		// The monkey has eight pieces, others six; piece i starts at (i,0,0) with its slot "b"+i
		// straight above at (i,2,0).
		for (int i = 1; i <= (level == "monyet" ? 8 : 6); i++)
		{
			GameObject potongan = new GameObject(i.ToString());
			potongan.transform.localPosition = new Vector3(i, 0, 0);
			potongan.AddComponent<UIDragObject>();
			potongan.AddComponent<cekdrop>().Ejaan = label.transform;
			new GameObject("b" + i).AddComponent<Collider>().transform.localPosition = new Vector3(i, 2, 0);
		}
		for (int i = 1; i <= 5; i++)
		{
			new GameObject("subring1" + i).AddComponent<ParticleSystem>();
			new GameObject("subring3" + i).AddComponent<ParticleSystem>();
		}
		new GameObject("berhasil").AddComponent<pengaturanmusik>();
		new GameObject("MusicManager").AddComponent<pengaturanmusik>();
		new GameObject("Back").AddComponent<navigasi>();
		GameObject plane = new GameObject("Plane");
		plane.AddComponent<Renderer>();
		plane.AddComponent<split>();
		// The tag lets Camera.main find this camera.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		UIViewport viewport = new GameObject("Viewport Camera").AddComponent<UIViewport>();
		viewport.topLeft = new GameObject("TopLeft").transform;
		// Through the main camera, size 5 on 800x600, these corners land at screen points
		// (280,420) and (520,240), which the tests expect as rect (0.35,0.4,0.3,0.3).
		viewport.topLeft.position = new Vector3(-2, 2, 0);
		viewport.bottomRight = new GameObject("BottomRight").transform;
		viewport.bottomRight.position = new Vector3(2, -1, 0);
	}
}
