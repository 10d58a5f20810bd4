/*
 * Evaluates quadratic and cubic Bezier curves and samples them. It either spawns copies of obj
 * along a quadratic curve, or returns 11 points of a cubic curve spaced evenly in t.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurvePath : MonoBehaviour {

	public Transform obj;
	public static CurvePath instance;
	void Start () {
		instance = this;
	}

	public static Vector3 GetCurvePoint(Vector3 p1,Vector3 p2,Vector3 p3,float t )
	{
		// Quadratic Bezier: t=0 gives p1 and t=1 gives p3, while t=0.5 gives 0.25*p1 + 0.5*p2 +
		// 0.25*p3.
		return (1-t)*(1-t)*p1  + 2*(1-t)*t*p2  +  t*t*p3 ;
	}

	public static Vector3 GetCurvePoint2(Vector3 p1,Vector3 p2,Vector3 p3,Vector3 p4,float t )
	{
		return (1 - t) * (1 - t) * (1 - t) * p1 + 3 * (1 - t) * (1 - t) * t * p2 + 3 * (1 - t) * t * t * p3 + t * t * t * p4;
	}

	public void GeneratePath(Vector3 pp1,Vector3 pp2,Vector3 pp3)
	{
		// Takes about 50 samples from t=0 in float steps of 0.02; accumulated rounding decides
		// whether t=1 itself is reached.
		for(float i=0;i<=1;i+=0.02f)
		{
			GameObject go= Instantiate(obj.gameObject);
			go.transform.position=GetCurvePoint(pp1,pp2,pp3,i);
		}
	}

	public List<Vector3> GeneratePath(Vector3 pp1,Vector3 pp2,Vector3 pp3,Vector3 pp4)
	{
		List<Vector3> points=new List<Vector3>();
		points.Clear();
		// Eleven samples at t = 0, 0.1, and so on up to 1.0, so the list starts at pp1 and ends at
		// pp4. The spacing is even in t, not in distance.
		for(int i=0;i<=10;i++)
		{
			points.Add(GetCurvePoint2(pp1,pp2,pp3,pp4,i*0.1f));
		}
		return points;
	}

	public List<Vector3> GenerateUniformPath(Vector3 pp1,Vector3 pp2,Vector3 pp3,Vector3 pp4,float gap)
	{
		List<Vector3> points=new List<Vector3>();
		points.Clear();
		for(int i=0;i<=10;i++)
		{
			points.Add(GetCurvePoint2(pp1,pp2,pp3,pp4,i*0.1f));
		}
		int pos1 = 0;
		int pos2 = 1;
		float dist = Vector3.Distance(points[pos1],points[pos2]);
		if ( dist > gap){
			
		}
		return points;
	}

}
