/*
 * A singleton type built on CustomSingleton that adds no members.
 */
using UnityEngine;

public class TweenManger : CustomSingleton<TweenManger> 
{
}
