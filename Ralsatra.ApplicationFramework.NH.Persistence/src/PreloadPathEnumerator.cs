/*
 * Steps through the segments of a PreloadPath and, at each step, exposes the segment plus the
 * joined path up to it and up to the previous segment. JoinCriteriaHelper uses these prefixes to
 * decide which join aliases already exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ralsatra.ApplicationFramework.NH.Persistence
{
    public class PreloadPathEnumerator : IEnumerator<string>
    {
        /// <summary>
        /// Starts before the first element, so Current throws IndexOutOfRangeException until
        /// MoveNext has succeeded once.
        /// </summary>
        private int currentPos = -1;

        private readonly string[] preloadPathElements;

        public PreloadPathEnumerator(PreloadPath preloadPath)
        {
            preloadPathElements = preloadPath.GetPathElements();
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public bool MoveNext()
        {
            // Once on the last element it stays there, and every further call returns false until
            // Reset.
            if(currentPos >= preloadPathElements.Length - 1)
            {
                return false;
            }

            currentPos++;
            return true;
        }

        public void Reset()
        {
            currentPos = -1;
        }

        public string Current
        {
            get
            {
                return preloadPathElements[currentPos];
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public string PreviousPath
        {
            get
            {
                // On the first segment the index is -1, so this returns an empty string.
                return GetPath(currentPos - 1);
            }
        }

        public string CurrentPath
        {
            get
            {
                return GetPath(currentPos);
            }
        }

        private string GetPath(int index)
        {
            if (index < 0 || index > preloadPathElements.Length - 1)
            {
                return string.Empty;
            }

            // For "a/b/c" and index 1 this joins the first two elements into "a/b".
            return string.Join(PreloadPath.PathSeparator.ToString(), preloadPathElements.Take(index + 1));
        }
    }
}
