/*
 * Wraps one slash-separated association path and splits it into segments, refusing empty or null
 * paths.
 */
using System;
using NHibernate.Properties;

namespace Ralsatra.ApplicationFramework.NH.Persistence
{
   public class PreloadPath
   {
      public const char PathSeparator = '/';

      private readonly string path;

      public PreloadPath(string path)
      {
          this.path = path;
      }

      public string[] GetPathElements()
      {
          if(!IsValid)
          {
             throw new InvalidOperationException();
          }

          // Split keeps empty segments, so "a//b" yields three elements with an empty middle one.
          return path.Split(PathSeparator);
      }

      public bool IsValid
      {
         get
         {
            return string.IsNullOrEmpty(path) == false;
         }
      }
   }
}
