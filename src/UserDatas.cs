/*
 * Declares saved game values as static fields: for levels 0 to 3, a locked flag, a nut count and
 * three star flags, plus a jerrycan count and an infinite-jerrycan flag. Each initializer
 * constructs a BoolUserData or IntUserData, which registers it by name for FindByName. Its value
 * is read from PlayerPrefs only on the first GetValue. Only level 0 starts unlocked, and jerrycans
 * default to 3.
 */
using UnityEngine;

public class UserDatas
{
  public static readonly BoolUserData level0Locked = new BoolUserData(
      "level0Locked", false);
  public static readonly IntUserData level0Nuts= new IntUserData(
      "level0Nuts", 0);
  public static readonly BoolUserData level0Star0 = new BoolUserData(
      "level0Star0", false);
  public static readonly BoolUserData level0Star1 = new BoolUserData(
      "level0Star1", false);
  public static readonly BoolUserData level0Star2 = new BoolUserData(
      "level0Star2", false);
  public static readonly BoolUserData level1Locked = new BoolUserData(
      "level1Locked", true);
  public static readonly IntUserData level1Nuts= new IntUserData(
      "level1Nuts", 0);
  public static readonly BoolUserData level1Star0 = new BoolUserData(
      "level1Star0", false);
  public static readonly BoolUserData level1Star1 = new BoolUserData(
      "level1Star1", false);
  public static readonly BoolUserData level1Star2 = new BoolUserData(
      "level1Star2", false);
  public static readonly BoolUserData level2Locked = new BoolUserData(
      "level2Locked", true);
  public static readonly IntUserData level2Nuts= new IntUserData(
      "level2Nuts", 0);
  public static readonly BoolUserData level2Star0 = new BoolUserData(
      "level2Star0", false);
  public static readonly BoolUserData level2Star1 = new BoolUserData(
      "level2Star1", false);
  public static readonly BoolUserData level2Star2 = new BoolUserData(
      "level2Star2", false);
  public static readonly BoolUserData level3Locked = new BoolUserData(
      "level3Locked", true);
  public static readonly IntUserData level3Nuts= new IntUserData(
      "level3Nuts", 0);
  public static readonly BoolUserData level3Star0 = new BoolUserData(
      "level3Star0", false);
  public static readonly BoolUserData level3Star1 = new BoolUserData(
      "level3Star1", false);
  public static readonly BoolUserData level3Star2 = new BoolUserData(
      "level3Star2", false);
  public static readonly IntUserData jerrycanCount = new IntUserData(
      "jerrycanCount", 3);
  /// <summary>
  /// The PlayerPrefs key here is infiniteJerrycan, which differs from the field name.
  /// </summary>
  public static readonly BoolUserData hasInfiniteJerrycan =
	new BoolUserData("infiniteJerrycan", false);

  /// <summary>
  /// Until UserDatas is first accessed, none of these names are registered, so FindByName for them
  /// would throw before then.
  /// </summary>
  static UserDatas()
  {
  }

  /// <summary>
  /// Runs the field initializers above: the static constructor makes the first call run them.
  /// </summary>
  public static void init()
  {
  }
}
