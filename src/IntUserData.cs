/*
 * Integer setting saved through PlayerPrefs under its own name and registered on construction in a
 * static dictionary keyed by name; a later instance with the same name overwrites the entry.
 * GetValue loads once, storing the default when the key is missing, and then returns the cached
 * value. SetValue writes both the cache and PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class IntUserData
{
  static Dictionary<string,IntUserData> intUserDataDict;

  private int defaultValue;
  private int currentValue;
  private bool valueLoaded;
  private string name;

  public IntUserData(string name, int defaultValue)
  {
    this.name = name;
    this.defaultValue = defaultValue;
    if(intUserDataDict == null) {
      intUserDataDict = new Dictionary<string, IntUserData>();
    }
    intUserDataDict[name] = this;
  }

  public static IntUserData FindByName(string name) {
    // Throws if no instance with this name was ever constructed.
    return intUserDataDict[name];
  }

  public void Register() {
    if(intUserDataDict == null) {
      intUserDataDict = new Dictionary<string, IntUserData>();
    }
    intUserDataDict[name] = this;
  }

  public int GetValue() {
    if(!valueLoaded) {
      if(!PlayerPrefs.HasKey(this.name)) {
        PlayerPrefs.SetInt(this.name, defaultValue);
        currentValue = defaultValue;
      } else {
        currentValue = PlayerPrefs.GetInt(this.name, defaultValue);
      }
      this.valueLoaded = true;
    }
    return currentValue;
  }

  public void SetValue(int v) {
    currentValue = v;
    PlayerPrefs.SetInt(this.name, v);
  }

}
