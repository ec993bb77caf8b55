/*
 * Spins its GameObject each frame about every axis whose flag is set, at speed degrees per second,
 * from a coroutine started on enable.
 */
using UnityEngine;
using System.Collections;

public class rotateObject : MonoBehaviour {


	public bool rotateX;
	public bool rotateY;
	public bool rotateZ;
	public float speed;
	Vector3 degree;

	void OnEnable(){
		// Flags are read only here, so changing them takes effect on the next enable.
		degree = Vector3.zero;
		if (rotateX == true)
			degree = degree + new Vector3 (1, 0, 0);
		
		if (rotateY == true)
			degree = degree + new Vector3 (0, 1, 0);

		if (rotateZ == true)
			degree = degree + new Vector3 (0, 0, 1);

		StartCoroutine (rotate ());
	}

	IEnumerator rotate () {
		while (true) {		
			gameObject.transform.Rotate (degree * Time.deltaTime * speed);
				yield return null;
		}
	}
}
