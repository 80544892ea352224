/*
 * Boolean setting saved through PlayerPrefs as 0 or 1 under its own name. Each instance registers
 * itself in a static dictionary keyed by name when it is constructed, so a later instance with the
 * same name replaces the earlier entry. GetValue reads PlayerPrefs once, writing the default if
 * the key is absent, and then returns the cached value. SetValue updates the cache and PlayerPrefs
 * together.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoolUserData
{
  static Dictionary<string,BoolUserData> boolUserDataDict;
  
  private bool defaultValue;
  private bool currentValue;
  private bool valueLoaded;
  private string name;
  
  public BoolUserData(string name, bool defaultValue)
  {
    this.name = name;
    this.defaultValue = defaultValue;
    if(boolUserDataDict == null) {
      boolUserDataDict = new Dictionary<string, BoolUserData>();
    }
    boolUserDataDict[name] = this;
  }

  public static BoolUserData FindByName(string name) {
    // Throws KeyNotFoundException for a name no instance registered, and NullReferenceException if
    // no instance was ever created.
    return boolUserDataDict[name];
  }

  public static void RegisterData (string name, bool defaultValue)
  {
    // The constructor creates the dictionary when no instance exists yet.
    if (boolUserDataDict == null || !boolUserDataDict.ContainsKey(name))
    {
      BoolUserData newData = new BoolUserData(name, defaultValue);
      boolUserDataDict[name] = newData;
    }
  }

  public void Register() {
    if(boolUserDataDict == null) {
      boolUserDataDict = new Dictionary<string, BoolUserData>();
    }
    boolUserDataDict[name] = this;
  }

  public bool GetValue() {
    if(!valueLoaded) {
      if(!PlayerPrefs.HasKey(this.name)) {
        int defaultIntValue = 0;
        if (defaultValue)
          defaultIntValue = 1;
        PlayerPrefs.SetInt(this.name, defaultIntValue);
        currentValue = defaultValue;
      } else {
        int defaultIntValue = 0;
        if (defaultValue)
          defaultIntValue = 1;
        // Any stored value other than 1 reads as false, so for example a stored 2 gives false.
        currentValue = (PlayerPrefs.GetInt(this.name, defaultIntValue)==1);
      }
      this.valueLoaded = true;
    }
    return currentValue;
  }

  public void SetValue(bool b) {
    currentValue = b;
    int intValue = 0;
    if (b)
      intValue = 1;
    PlayerPrefs.SetInt(this.name, intValue);
  }

}
