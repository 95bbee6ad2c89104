/*
 * Declares BaseContext, an ApplicationUtils subclass with no members of its own.
 */
using UnityEngine;

using BrateRel.vt.root;

public class BaseContext : ApplicationUtils {

}
