/*
 * Declares a plain class, not a Unity component, with no members.
 */
using UnityEngine;

public class StoreUtil
{

}
