/*
 * Class with only empty Start and Update methods and no fields.
 */
using UnityEngine;

public class FormulaUtility {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
