/*
 * Plays sprite-sheet animations by moving the material's main texture offset and scale so only one
 * grid cell shows at a time. Each Update takes a frame duration from the current AnimationData,
 * advances currFrame once it elapses, and counts finished loops. When the loops run out it starts
 * the queued animation or stops. The name overloads resolve to the int versions, which set the
 * state Update reads.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationManager2D : MonoBehaviour {	
	
	
	[HideInInspector]
	public bool isAnimating = true;
	
	public int defaultAnim = 0;
	
	public AnimationData[] animations = new AnimationData[1];
	
	//private vars
	private float lastFrameTime = 0;	
	
	public int currFrame = 0;
	
	public int colCount = 4;
	public int rowCount = 4;
	
	public int queuedAnimation = -1;
	
	/// <summary>
	/// Loops left after the current pass, where -1 loops forever. Example: 2 drops to 1 and then 0
	/// on the first two wraps to frame 0, and the clip stops on the third wrap, so it plays three
	/// times.
	/// </summary>
	public int currAnimationCycles = -1;
		
	public int currAnimation = 0;
	
    public void Start () {

		PlayAnimation(defaultAnim);
	}
	
	public void Update () {
		
		if(!isAnimating){
			return;
		}
		
		// With fps 0, each cell needs its own entry in frameTimings, indexed by currFrame below.
		if(animations[currAnimation].fps == 0){
			if(animations[currAnimation].totalCells > animations[currAnimation].frameTimings.Length){
				throw new System.Exception("Error in AnimationManager2D: using frameTimings, and totalCells > frameTimings length! @ " + name);		
			}
		}
		
		int lastFrame = currFrame;
		
		float frameTime;
		if(animations[currAnimation].fps != 0){
			frameTime = 1.0f / animations[currAnimation].fps;
		}else{
			frameTime = animations[currAnimation].frameTimings[currFrame];
		}
		
		if (Time.time >= (lastFrameTime + frameTime)){
			
	        currFrame = ((currFrame + 1) % animations[currAnimation].totalCells); 
	
	        lastFrameTime = Time.time;	
				
		}
		
		//CheckForEvent
		
		if(lastFrame != currFrame){
			if(currFrame == 0){
				
				// Only a wrap to frame 0 counts a finished pass, so a queued animation waits while
				// the cycle count is -1.
				if(currAnimationCycles > 0){
					currAnimationCycles--;
				}else if(currAnimationCycles != -1){
					//cycles is over
					if(queuedAnimation != -1){
						PlayAnimation(queuedAnimation);
						currFrame = 0;
						queuedAnimation = -1;
					}else{
						// Holds the final cell rather than showing frame 0 after the last pass.
						currFrame = animations[currAnimation].totalCells - 1;
						isAnimating = false;
					}
				}
			}
		}
		
		//create offset row + 1 column and different order of texture
		Vector2 offset = new Vector2 (1.0f/colCount, 1.0f/rowCount);
		// The cell index is currFrame shifted by colNumber; row takes its horizontal position and
		// col its vertical one. Example: colCount 4, currFrame 5, colNumber 0 gives row 1 and col
		// 1.
		int row = (currFrame + animations[currAnimation].colNumber) % colCount;
		//column
		int col = (currFrame + animations[currAnimation].colNumber) / colCount;			
		// V is measured down from the top edge: rowCount 4, rowNumber 0 and col 1 give y = 1 -
		// 0.25 - 0.25 = 0.5.
		animations[currAnimation].offset = new Vector2(row * offset.x, 1.0f - offset.y - (col + animations[currAnimation].rowNumber) * offset.y);
		renderer.material.SetTextureOffset ("_MainTex", animations[currAnimation].offset);
        renderer.material.SetTextureScale("_MainTex", offset);
    }
	
	public int GetLength(){
		return animations.Length;
	}
	
	public string GetCurrentAnimationName(){
		return animations[currAnimation].animName;
	}

	/// <summary>
	/// Returns the first matching index, or -1 if none matches.
	/// </summary>
	public int GetAnimationByName(String anim){
		for(int i = 0; i < animations.Length; i++){
			if(animations[i].animName == anim){
				//animation found,
				return i;
			}
		}
		return -1;
	}
	
	public void QueueAnimation(String anim){
		
		int _anim = GetAnimationByName(anim);
		
		if(_anim != -1){
			QueueAnimation(_anim);
		}else{
			throw new System.Exception("Animation " + anim + " not found in " + name);
		}
	}
	
	public void QueueAnimation(int anim){
		if(anim != -1 && anim < animations.Length)
			queuedAnimation = anim;
	}
	
	public void PlayAnimation(String anim){
		PlayAnimation(anim, false);
	}
	
	public void PlayAnimation(String anim, bool wait){
		PlayAnimation(anim, wait, -1);
	}

	public void PlayAnimation(String anim, bool wait, int loopTimes){

		int _anim = GetAnimationByName(anim);
		
		if(_anim != -1){
			PlayAnimation(_anim, wait, loopTimes);
		}else{
			throw new System.Exception("Animation " + anim + " not found in " + name);
		}
	}
	
	public void PlayAnimation(int anim){
		PlayAnimation(anim, false);
	}
	
	public void PlayAnimation(int anim, bool wait){
		PlayAnimation(anim, wait, -1);
	}
	
	public void PlayAnimation(int anim, bool wait, int loopTimes){
		if(anim > (animations.Length - 1)){
			throw new System.Exception("Animation " + anim + "does not exist!");
		}
		
		// A queued animation later starts through PlayAnimation(int), so it loops forever.
		if(wait){
			QueueAnimation(anim);
		}else{
			currAnimation = anim;
			lastFrameTime = Time.time;
			currFrame = 0;
			isAnimating = true;
			queuedAnimation = -1;
			currAnimationCycles = loopTimes;
		}
	}
	
	public bool IsAnimating(String anim){
		if(isAnimating && GetCurrentAnimationName() == anim)
			return true;
		else 
			return false;
	}
	
	public void StopAnimation(){		
		isAnimating = false;		
		queuedAnimation = -1;
		currFrame = 0;
	}
}
