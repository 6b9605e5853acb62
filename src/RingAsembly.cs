/*
 * Builds one ring from prefabs: each Make method spawns a key, peg, slider or star path chosen by
 * its type index, parents it to this ring at a spawn angle in 30 degree steps, and records it so
 * the matching Remove method can destroy it. Pegs, including those held by sliders, are also
 * registered with the ring's DiskScript.
 */
using UnityEngine;
using System.Collections.Generic;

public class RingAsembly : MonoBehaviour
{
	
	/// <summary>
	/// Prefab choices for each item kind; the matching _…TYPE field indexes into them.
	/// </summary>
	public GameObject[] _KEYS;
	public GameObject[] _PEGS;
	public GameObject[] _SLIDERS;
	public GameObject[] _STARPATHS;

	[HideInInspector]
	public List<KeyScript> _SETKEYS;
	[HideInInspector]
	public List<PegScript> _SETPEGS;
	[HideInInspector]
	public List<SlidePlatformScript> _SETSLIDERS;

	[HideInInspector]
	public List<StarPathScript> _SETSTARS;

	[HideInInspector]
	public int _KEYTYPE;
	[HideInInspector]
	public int _PEGTYPE;
	[HideInInspector]
	public int _SLIDERTYPE;
	[HideInInspector]
	public int _STARTYPE;
	/// <summary>
	/// Also sets item radius: an item sits 1.5 + (ringIndex - 1) units from the centre, so ring 1
	/// gives 1.5 and ring 3 gives 3.5.
	/// </summary>
	public int ringIndex;

	[HideInInspector]
	public int rotIndex;
	[HideInInspector]
	public int keySpawnRot;
	[HideInInspector]
	public int pegSpawnRot;
	[HideInInspector]
	public int slideSpawnRot;
	[HideInInspector]
	public int starSpawnRot;

	[HideInInspector]
	public KeyMasterScript km;

	public void OnEnable()
	{
		// Lists are made only where none is kept, so items spawned before a re-enable stay
		// tracked by the Remove methods.
		_SETKEYS = _SETKEYS ?? new List<KeyScript>();
		_SETPEGS = _SETPEGS ?? new List<PegScript>();
		_SETSLIDERS = _SETSLIDERS ?? new List<SlidePlatformScript>();
		_SETSTARS = _SETSTARS ?? new List<StarPathScript>();

		km = GameObject.Find("_GameMaster").GetComponent<KeyMasterScript>();
	}

	public void SetRotation()
	{
		// rotIndex 2, for example, gives 60 degrees for the transform and both DiskScript angles
		// alike.
		transform.rotation = Quaternion.Euler(0.0f,0.0f,rotIndex * 30);
		GetComponent<DiskScript>().startAngle = rotIndex * 30;
		GetComponent<DiskScript>().targetAngle = rotIndex * 30;	
	}

	public void MakeKey()
	{
		GameObject go = Instantiate(_KEYS[_KEYTYPE],transform.position,Quaternion.Euler(0.0f,0.0f,keySpawnRot * 30)) as GameObject;
		go.transform.parent = transform;
		// Subtracting the ring's own turn keeps the spawn angle in world terms: keySpawnRot 4 with
		// rotIndex 1 gives a local 90 degrees, putting (0, r, 0) at (-r, 0, 0).
		go.transform.localPosition = Quaternion.Euler(0.0f,0.0f,(keySpawnRot * 30)  - (rotIndex * 30)) * new Vector3(0.0f,1.5f + (ringIndex - 1),0.0f);
		go.GetComponentInChildren<KeyScript>().ringIndex = ringIndex;

		go.GetComponentInChildren<SpriteRenderer>().sortingLayerName = "Disk" + ringIndex;

		go.GetComponentInChildren<SpriteRenderer>().sortingOrder = 1;

		go.GetComponent<ItemAsembly>().rAsem = this;
		go.GetComponent<ItemAsembly>().spawnRot = keySpawnRot;
		go.GetComponent<ItemAsembly>().offset = 0;
		_SETKEYS.Add(go.GetComponentInChildren<KeyScript>());
	}

	public void MakePeg()
	{
		GameObject go = Instantiate(_PEGS[_PEGTYPE],transform.position,Quaternion.identity) as GameObject;
		go.transform.parent = transform;
		// The shadow is saved while the peg still has identity rotation, and set again only after
		// its final rotation and position.
		go.GetComponent<PegScript>().SaveShadow();
		// The extra 15 degrees places pegs midway between two 30 degree steps, e.g. pegSpawnRot 2
		// gives 75 degrees.
		go.transform.rotation = Quaternion.Euler(0.0f,0.0f,(pegSpawnRot * 30) + 15);
		go.transform.localPosition = Quaternion.Euler(0.0f,0.0f,((pegSpawnRot * 30) + 15) - (rotIndex * 30)) * new Vector3(0.0f,1.5f + (ringIndex - 1),0.0f);
		go.GetComponent<PegScript>().SetShadow();
		go.GetComponent<ItemAsembly>().rAsem = this;
		go.GetComponent<ItemAsembly>().spawnRot = pegSpawnRot;
		go.GetComponent<ItemAsembly>().offset = 15;

		go.GetComponent<SpriteRenderer>().sortingLayerName = "Disk0";
		go.GetComponent<SpriteRenderer>().sortingOrder = 5;
		// The DiskScript peg list is kept in step with _SETPEGS; RemovePegs takes them from both.
		gameObject.GetComponent<DiskScript>().pegs.Add(go.GetComponent<PegScript>());
		_SETPEGS.Add(go.GetComponent<PegScript>());
	}

	public void MakeSlider()
	{
		GameObject go = Instantiate(_SLIDERS[_SLIDERTYPE],transform.position,Quaternion.identity) as GameObject;
		go.transform.parent = transform;
		// A slider prefab may come with a held object whose peg needs the same save and set shadow
		// steps as MakePeg.
		if(go.GetComponent<SlidePlatformScript>().heldObject!=null)
		{
			go.GetComponent<SlidePlatformScript>().heldObject.myPeg.SaveShadow();
		}
		go.transform.rotation = Quaternion.Euler(0.0f,0.0f,(slideSpawnRot * 30) + 15);
		go.transform.localPosition = Quaternion.Euler(0.0f,0.0f,((slideSpawnRot * 30) + 15) - (rotIndex * 30)) * new Vector3(0.0f,1.5f + (ringIndex - 1),0.0f);

		go.GetComponent<SpriteRenderer>().sortingLayerName = "Disk" + ringIndex;
		go.GetComponent<SpriteRenderer>().sortingOrder = 1;
		go.GetComponent<SlidePlatformScript>().myRing = GetComponent<DiskScript>();
		go.GetComponent<ItemAsembly>().rAsem = this;
		go.GetComponent<ItemAsembly>().spawnRot = slideSpawnRot;
		go.GetComponent<ItemAsembly>().offset = 15;
		if(go.GetComponent<SlidePlatformScript>().heldObject!=null)
		{
			// The held object is moved under this ring and its peg added to DiskScript, but not to
			// _SETPEGS; RemoveSliders removes it instead.
			go.GetComponent<SlidePlatformScript>().heldObject.transform.parent = gameObject.transform;
			gameObject.GetComponent<DiskScript>().pegs.Add(go.GetComponent<SlidePlatformScript>().heldObject.myPeg);
			go.GetComponent<SlidePlatformScript>().heldObject.myPeg.SetShadow();
		}
		_SETSLIDERS.Add(go.GetComponent<SlidePlatformScript>());
	}
	
	public void MakeStarPath()
	{
		GameObject go = Instantiate(_STARPATHS[_STARTYPE],transform.position,Quaternion.Euler(0.0f,0.0f,(starSpawnRot * 30))) as GameObject;
		go.transform.parent = transform;
		go.transform.localPosition = Quaternion.Euler(0.0f,0.0f,(starSpawnRot * 30) - (rotIndex * 30)) * new Vector3(0.0f,1.5f + (ringIndex - 1),0.0f);
		go.GetComponent<SpriteRenderer>().sortingLayerName = "Disk" + ringIndex;
		go.GetComponent<ItemAsembly>().rAsem = this;
		go.GetComponent<ItemAsembly>().spawnRot = starSpawnRot;
		go.GetComponent<ItemAsembly>().offset = 0;
		go.GetComponent<SpriteRenderer>().sortingOrder = 1;
		_SETSTARS.Add(go.GetComponent<StarPathScript>());
	}

	public void RemoveKeys()
	{
		foreach(KeyScript key in _SETKEYS)
		{
			// The object above the KeyScript is destroyed, since MakeKey reached the script with
			// GetComponentInChildren.
			DestroyImmediate(key.gameObject.transform.parent.gameObject);
		}
		// The list is replaced after the loop, because changing it inside foreach would throw.
		_SETKEYS = new List<KeyScript>();
	}

	public void RemovePegs()
	{
		foreach(PegScript peg in _SETPEGS)
		{
			// Each peg leaves DiskScript through RemovePeg before it is destroyed, keeping the two
			// lists in step.
			gameObject.GetComponent<DiskScript>().RemovePeg(peg);
			DestroyImmediate(peg.gameObject);
		}
		_SETPEGS = new List<PegScript>();
	}

	public void RemoveSliders()
	{
		foreach(SlidePlatformScript slider in _SETSLIDERS)
		{
			if(slider.heldObject!=null)
			{
				// The held peg is taken from the ring recorded in myRing, then its object is
				// destroyed ahead of the slider.
				slider.myRing.RemovePeg(slider.heldObject.myPeg);
				DestroyImmediate(slider.heldObject.gameObject);
			}
			DestroyImmediate(slider.gameObject);
		}
		_SETSLIDERS = new List<SlidePlatformScript>();
	}

	public void SetRingActive()
	{
		GetComponent<CircleCollider2D>().enabled = true;
		GetComponent<SpriteRenderer>().color = new Color(255.0f,255.0f,255.0f);
	}

	public void RemoveStarPath()
	{
		foreach(StarPathScript star in _SETSTARS)
		{
			DestroyImmediate(star.gameObject);
		}
		_SETSTARS = new List<StarPathScript>();
	}
}
