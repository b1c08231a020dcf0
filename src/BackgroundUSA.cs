/*
 * Background subclass with no members of its own, so everything is inherited unchanged.
 */
using UnityEngine;

public class BackgroundUSA : Background 
{


}
