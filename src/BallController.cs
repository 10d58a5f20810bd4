/*
 * Moves this object along the shared waypoint list RTest.patharray, starting from waypoint 0. A
 * click switches the mode to "b", which eases the object about 2.5 units back along the path, and
 * then forward motion resumes.
 */
using UnityEngine;

public class BallController : MonoBehaviour {

	public bool _lead=true;
	int bcolor;
	int targetindex;
	string _dir="f";
	Transform nextball;
	Transform prevball;
	bool _nextcreated;
	int _backindex;
	Vector3 tpoint;
	// Use this for initialization
	void Start () {
		CreateBall();
	}
	public void AssignNext(Transform next)
	{
		nextball=next;
	}
	public void AssignPrev(Transform prev)
	{
		prevball=prev;
	}
	void CreateBall()
	{
		transform.position=RTest.patharray[0];
		targetindex=1;
	}
	void Move()
	{
		// Moves a fixed 0.01 units per frame toward the current target.
		transform.position+=(RTest.patharray[targetindex]-transform.position).normalized*0.01f;
		CheckIndex();
	}

	public void CheckForNext()
	{
	}
	void CheckIndex()
	{
		// Advances the target once the object is within 0.01 units of it, and stops advancing at
		// the last index.
		if(Vector3.Distance(transform.position,RTest.patharray[targetindex])<=0.01f && targetindex<RTest.patharray.Count-1)
			targetindex++;
	}
	void OnMouseDown()
	{
		_backindex=targetindex-1;
		tpoint=GetBackPoint();
		_dir="b";
	}
	Vector3 GetBackPoint()
	{
		Vector3 endpoint=RTest.patharray[_backindex];
		// When the object is near the previous waypoint, the rest of the distance carries on
		// toward the waypoint before it. For example, 1 unit away gives a delta of 1.5, and both
		// indices drop by one. At index 0 the endpoint is waypoint 0 itself.
		if(Vector3.Distance(transform.position,RTest.patharray[_backindex])<2.5f)
		{
			float dis=Vector3.Distance(transform.position,RTest.patharray[_backindex]);
			float delta=2.5f-dis;


			if(_backindex>0)
			{
				endpoint=RTest.patharray[_backindex]+(RTest.patharray[_backindex-1]-RTest.patharray[_backindex]).normalized*delta; 
				_backindex=_backindex-1;
				targetindex--;
			}
		}
		else
		{
			endpoint=transform.position+(RTest.patharray[_backindex]-transform.position).normalized*2.5f; 
		}
		return endpoint;
	}
	void MoveBack()
	{
		// Halves the remaining gap each frame, and forward mode resumes once the object is within
		// 0.01 units.
		transform.position=Vector3.Lerp(transform.position,tpoint,0.5f);
		if(Vector3.Distance(transform.position,tpoint)<=0.01f)
			_dir="f";
	}
	// Update is called once per frame
	void Update () {

		if(_dir=="f")
		{
			Move();
			
			if(!_nextcreated)
				CheckForNext();
		}
		else if(_dir=="b"){

			MoveBack();
		}
	}
}
