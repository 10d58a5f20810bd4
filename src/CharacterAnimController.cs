/*
 * Exposes one-call triggers on this object's Animator, reached through the static obj, which is
 * set only once Start has run.
 */
using UnityEngine;

public class CharacterAnimController : MonoBehaviour {
	Animator anim;
	public static CharacterAnimController obj;
	// Use this for initialization
	void Start () {
		obj=this;
		anim=GetComponent<Animator>();
	}
	
	public void HideChar()
	{
		anim.SetTrigger("HideChar");
	}
	public void LeftJumpChar()
	{
		anim.SetTrigger("LeftJump");
	}
	public void RightJumpChar()
	{
		anim.SetTrigger("RightJump");
	}
	public void RailJump()
	{
		anim.SetTrigger("RailJump");
	}
	public void LookBack()
	{
		anim.SetTrigger("LookBack");
	}
}
