/*
 * Empty class with only a parameterless constructor that does nothing.
 */
using UnityEngine;

public class LanguagePack
{
    
   public LanguagePack()
   {
      
   }
}
