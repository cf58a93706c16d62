using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in keeps one static scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Command prints "takes no touch" and returns without failing, so a test must assert
	/// touchability itself wherever that matters.
	/// </summary>
	static void Play (params string[] lines) {
		foreach (string line in lines)
			Example.Command (line);
	}

	static GameObject Obj (string name) => Example.Find (name);
	/// <summary>
	/// Uses the same two checks Command makes before it passes on a touch; a name with no object
	/// throws here rather than returning false.
	/// </summary>
	static bool Touchable (string name) => Obj (name).activeSelf && Obj (name).GetComponent<Collider2D> ().enabled;
	/// <summary>
	/// Gives null when the renderer has no sprite.
	/// </summary>
	static string SpriteOf (string name) => Obj (name).GetComponent<SpriteRenderer> ().sprite?.name;
	static bool Playing (string name) => Obj (name).GetComponent<AudioSource> ().isPlaying;

	[Fact]
	public void CuttingTheChickenOpensTheNextStep () {
		Example.Load ("Spaghetti3");
		// Three words after the colon, so the mouse is put at (100, 100) before the handler runs.
		Play ("knife: clickKnife 100 100");
		for (int cut = 0; cut < 10; cut++) {
			Assert.True (Touchable ("Hit1"));
			Play ("Hit1: cutChick");
		}
		Assert.Equal ("cChickSp11", SpriteOf ("cChick"));
		Assert.False (Touchable ("Hit1"));
		Play ("next: nextStep");
		Assert.Equal ("Spaghetti4", Application.loadedLevelName);
	}

	[Fact]
	public void LightingTheStoveLaysTheFirstTable () {
		Example.Load ("Spaghetti4");
		Play ("Stove: onOffStove");
		var smoke = Obj ("panSmoke").GetComponent<ParticleSystem> ();
		Assert.True (smoke.isPlaying && smoke.enableEmission);
		Assert.Equal ("onSp1", SpriteOf ("onOff"));
		Assert.False (Obj ("Arrow0").activeSelf);
		Assert.True (Touchable ("tWater"));
		Assert.True (Obj ("tChick").activeSelf && Obj ("tBalls").activeSelf);
		Assert.False (Touchable ("tChick") || Touchable ("tBalls") || Touchable ("Stove"));
	}

	[Fact]
	public void IngredientsGoInOrder () {
		Example.Load ("Spaghetti4");
		// 4.9375 s is 79 frames, one short of five seconds, and the 0.0625 s wait below makes 80.
		// Both values are exact in binary, so the frame count does not drift.
		Play ("Stove: onOffStove", "tWater: dragWater 300 200", "tWater: dropWater", "wait 4.9375");
		Assert.False (Touchable ("tChick"));
		Play ("wait 0.0625", "tChick: dragChick 300 200", "tChick: dropChick", "tBalls: dragBalls 300 200", "tBalls: dropBalls");
		var dummy = Obj ("dummy").GetComponent<SpriteRenderer> ();
		Vector3 home = dummy.transform.position;
		string[] vegetables = { "Onion", "Carrot", "Garlic" };
		for (int i = 0; i < vegetables.Length; i++) {
			string name = vegetables [i];
			Assert.True (Touchable ("t" + name));
			Assert.False (i < 2 && Touchable ("t" + vegetables [i + 1]));
			// The x and y of 3 and 2 asserted below are the screen point 300, 200 divided by the
			// stub camera's 100 pixels per unit.
			Play ($"t{name}: drag{name} 300 200");
			Assert.Equal ("dummySp" + i, dummy.sprite.name);
			// Example sizes sprite i at 100 + 10i by 50 + 10i, so dummySp1 is 110 by 60 and the
			// size expected here is (1.1, 0.6).
			Assert.Equal (new Vector2 (dummy.sprite.rect.width / 100, dummy.sprite.rect.height / 100), dummy.size);
			Assert.Equal (new Vector3 (3, 2, 100), dummy.transform.position);
			Play ($"t{name}: drop{name}");
			Assert.Equal (home, dummy.transform.position);
			Assert.True (Obj (name).activeSelf);
		}
		Play ("tSalt: dragSalt 300 200", "tSalt: dropSalt");
		Assert.False (Touchable ("tSpoon"));
		Play ("tPepper: dragPepper 300 200", "tPepper: dropPepper");
		Assert.True (Touchable ("tSpoon"));
	}

	[Fact]
	public void MixingWithTheSpoonEndsTheCooking () {
		Example.Load ("Spaghetti4");
		// Calls the drop handlers without dragging first; each object must still take touches at
		// that point, or Command skips it.
		Play ("Stove: onOffStove", "tWater: dropWater", "wait 5", "tChick: dropChick", "tBalls: dropBalls", "tOnion: dropOnion",
			"tCarrot: dropCarrot", "tGarlic: dropGarlic", "tSalt: dropSalt", "tPepper: dropPepper", "tSpoon: dropSpoon", "wait 2.5");
		Assert.False (Obj ("Soup").activeSelf);
		Assert.True (Playing ("Mix"));
		Play ("wait 0.5");
		Assert.False (Playing ("Mix"));
		Assert.True (Playing ("Rev"));
		Assert.False (Obj ("next").activeSelf);
		Play ("wait 2");
		Assert.True (Touchable ("next"));
	}

	[Fact]
	public void LoadLevelWaitsBeforeTheSceneChanges () {
		Example.Load ("Menu");
		// The scene is still Menu after 0.25 s and has changed after 0.3125 s, so the switch
		// happens on the fifth frame.
		Play ("Play: LoadLevel Spaghetti5", "wait 0.25");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Play ("wait 0.0625");
		Assert.Equal ("Spaghetti5", Application.loadedLevelName);
	}

	[Fact]
	public void OneMusicPlaysUntilTheMenu () {
		Example.Load ("Menu");
		Play ("Play: LoadLevel Spaghetti3", "wait 0.5");
		GameObject music = Obj ("Music");
		// Loads directly rather than through a touch; the music made earlier should be the only
		// shown object tagged BG afterwards, even though Build makes a new Music.
		Example.Load ("Spaghetti5");
		Play ("wait 0.0625");
		Assert.Same (music, Assert.Single (GameObject.FindGameObjectsWithTag ("BG")));
		Play ("Home: LoadLevel Menu", "wait 0.5");
		Assert.Empty (GameObject.FindGameObjectsWithTag ("BG"));
	}

	[Fact]
	public void MuteIsKeptForTheNextMusic () {
		Example.Load ("Spaghetti5");
		// Waits one frame before the touch so that the new scene's scripts have run Update once.
		Play ("wait 0.0625", "Mute: muteSound");
		Assert.True (Obj ("Music").GetComponent<AudioSource> ().mute);
		Assert.False (cook.bgStat);
		Assert.Equal ("SpSwap0", Obj ("Mute").GetComponent<Image> ().sprite.name);
		Play ("Home: LoadLevel Menu", "wait 0.5", "Play: LoadLevel Spaghetti5", "wait 0.5");
		Assert.True (Obj ("Music").GetComponent<AudioSource> ().mute);
		Assert.Equal ("SpSwap1", Obj ("Mute").GetComponent<Image> ().sprite.name);
		Play ("Mute: muteSound", "wait 0.0625");
		Assert.False (Obj ("Music").GetComponent<AudioSource> ().mute);
		Assert.True (cook.bgStat);
		Assert.Equal ("SpSwap0", Obj ("Mute").GetComponent<Image> ().sprite.name);
	}

	[Fact]
	public void SwipedItemsFollowThePointerAndLeave () {
		Example.Load ("Spaghetti5");
		Play ("Topping: OnDrag 250 150");
		Assert.Equal (new Vector3 (2.5f, 1.5f, 100), Obj ("Topping").transform.position);
		// Unlike OnDrag above, the raw screen coordinates are expected here, with no division by
		// 100.
		Play ("Topping: OnDrag2 250 150");
		Assert.Equal (new Vector3 (250, 150, 100), Obj ("Topping").transform.position);
		Play ("Topping: OnTriggerExit2D", "Items Dummy: OnTriggerExit2D");
		// The stub's Destroy removes the object at once, so Find no longer sees it in the same
		// step.
		Assert.Null (Obj ("Topping"));
		Assert.NotNull (Obj ("Items Dummy"));
	}
}
