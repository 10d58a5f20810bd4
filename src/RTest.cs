using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the path in Awake, before any ball starts, from CurvePath's cubic Bezier through the
/// four control points.
/// </summary>
public class RTest : MonoBehaviour {

	public static List<Vector3> patharray;

	public CurvePath curve;
	public Transform p1, p2, p3, p4;

	void Awake () {
		patharray = curve.GeneratePath(p1.position, p2.position, p3.position, p4.position);
	}
}
