/*
 * In Awake, activates each player car object, with its children, whose PlayerPrefs flag is exactly
 * 1. A missing key reads as 0 and leaves that car unchanged.
 */
using UnityEngine;

public class enableCars : MonoBehaviour {
public GameObject PlayerSuzukiLiana;
public GameObject PlayerKiaCeed;
public GameObject PlayerStig;
public GameObject PlayerJeremy;

	// Use this for initialization
	void Awake () {
		if(PlayerPrefs.GetInt("PlayerSuzukiLiana")==1)	PlayerSuzukiLiana.SetActiveRecursively(true);
		if(PlayerPrefs.GetInt("PlayerKiaCeed")==1)	PlayerKiaCeed.SetActiveRecursively(true);
		if(PlayerPrefs.GetInt("PlayerStig")==1)		PlayerStig.SetActiveRecursively(true);
		if(PlayerPrefs.GetInt("PlayerJeremy")==1)	PlayerJeremy.SetActiveRecursively(true);
	}
}
