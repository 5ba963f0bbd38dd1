/*
 * Declares CPKSignup as an empty class with no members.
 */
using UnityEngine;

public class CPKSignup {

}
