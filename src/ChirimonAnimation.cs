/*
 * Plays a creature's catch animation. The start callback runs when the state starts; the end
 * callback runs once the state has played through, polled each frame from a coroutine of a
 * MonoBehaviour on the animator's object.
 */
using UnityEngine;
using System;
using System.Collections;

public class ChirimonAnimation
{
	public const string GettingState = "Getting";

	private Animator animator;

	public ChirimonAnimation(Animator _animator)
	{
		animator = _animator;
	}

	public void GettingChirimon(Action _start, Action _end, Action _playing)
	{
		animator.Play(GettingState);
		if (_start != null)
		{
			_start();
		}
		animator.GetComponent<MonoBehaviour>().StartCoroutine(WaitGettingEnd(_end, _playing));
	}

	private IEnumerator WaitGettingEnd(Action _end, Action _playing)
	{
		//再生し終わるまで待つ
		while (animator.GetCurrentAnimatorStateInfo(0).IsName(GettingState)
			&& animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
		{
			if (_playing != null)
			{
				_playing();
			}
			yield return null;
		}
		if (_end != null)
		{
			_end();
		}
	}
}
