/*
 * Holds static flags for five stags, shared with the hitMoveDestIns scripts. Start clears all
 * fifteen flags. When this object collides with an object tagged Stag1 to Stag5, it destroys that
 * object, sets the matching stagInstN and clears the matching isStagNN, which ends that stag's
 * flee loop.
 */
using UnityEngine;

[System.Serializable]
public class destroyAnimals : MonoBehaviour {

    /// <summary>
    /// stagInstN turns true when the stag tagged StagN is destroyed here.
    /// </summary>
    [System.NonSerialized]
    public static bool stagInst1, stagInst2, stagInst3, stagInst4, stagInst5;

    [System.NonSerialized]
    public static bool isStag11, isStag22, isStag33, isStag44, isStag55;
	
    /// <summary>
    /// isStagN is raised by hitMoveDestInsN one second after a shot and cleared by that script on
    /// its next frame, when isStagNN takes over.
    /// </summary>
    [System.NonSerialized]
    public static bool isStag1, isStag2, isStag3, isStag4, isStag5;
	

	public virtual void  Start () {
	isStag1=false;
	isStag2=false;
	isStag3=false;
	isStag4=false;
	isStag5=false;
	isStag11=false;
	isStag22=false;
	isStag33=false;
	isStag44=false;
	isStag55=false;
 stagInst1=false;
 stagInst2=false ;
 stagInst3=false;
 stagInst4=false;
 stagInst5=false;
	}
	

	

	public virtual void  Update () {
	}
	
	public virtual void  OnCollisionEnter ( Collision otherObj   ) {
	// The else-if chain handles at most one tag per collision, and objects with any other tag are
	// left alone.
	if(otherObj.gameObject.tag=="Stag1")
	{
	stagInst1=true;
	isStag11=false;
	Destroy(otherObj.gameObject);
	
	}
		else if(otherObj.gameObject.tag=="Stag2")
	{
	stagInst2=true;
	isStag22=false;
	Destroy(otherObj.gameObject);
	}
		else if(otherObj.gameObject.tag=="Stag3")
	{
	stagInst3=true;
	isStag33=false;
	Destroy(otherObj.gameObject);
	}
		else if(otherObj.gameObject.tag=="Stag4")
	{
	stagInst4=true;
	isStag44=false;
	Destroy(otherObj.gameObject);
	}
		else if(otherObj.gameObject.tag=="Stag5")
	{
	stagInst5=true;
	isStag55=false;
	Destroy(otherObj.gameObject);
	}
		
		}
	}
