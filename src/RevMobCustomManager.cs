/*
 * Declares a persistent singleton with no members of its own.
 */
using UnityEngine;


public class RevMobCustomManager : CustomUnitySingletonPersistent<RevMobCustomManager>
{
}
