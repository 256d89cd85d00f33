/*
 * On Start, activates every object in objectsToToggle. CheckPlatform makes no platform test and
 * always takes this enabling path; the other helpers toggle the same array or the logos array.
 */
using UnityEngine;

public class PlatformDependantManager : MonoBehaviour
{
	[Tooltip("This is for all the objects that are different from each platform so for example you will find something within P_HUD called GazPedal this is for mobile only so should be placed in here same with anything else that is mobile dependant, this will automaticaaly take care of all the tedious shit for you")]
	public GameObject[] objectsToToggle;
	[Tooltip("Place every single logo in here please for us to disable and enable when needed")]
	public GameObject[] logos;
	public void Start()
	{
		CheckPlatform();
	}

	public void CheckPlatform()
	{
		EnableMobileObjects();
	}

	void DisableMobileObjects()
	{
		foreach (GameObject go in objectsToToggle)
		{
			go.SetActive(false);
		}
	}

	void EnableMobileObjects()
	{
		// An empty array does nothing; an unassigned element throws at SetActive, leaving later
		// entries untouched.
		foreach (GameObject go in objectsToToggle)
		{
			go.SetActive(true);
		}
	}

	void EnableLogos()
	{
		foreach (GameObject go in logos)
		{
			go.SetActive(true);
		}
	}

	void DisableLogos()
	{
		foreach (GameObject go in logos)
		{
			go.SetActive(false);
		}
	}
}
