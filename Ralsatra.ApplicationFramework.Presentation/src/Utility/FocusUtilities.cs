namespace Ralsatra.ApplicationFramework.Presentation.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// Collection of utilities that help with focus management.
    /// </summary>
    public static class FocusUtilities
    {
        /// <summary>
        /// Finds the first <see cref="IInputElement"/> and that is <see cref="IInputElement.Focusable"/>.
        /// </summary>
        public static IInputElement FindFocusableChild(this DependencyObject dependencyObject)
        {
            // A null root yields null rather than an exception, so callers may pass an element
            // that is not yet created.
            if (dependencyObject == null)
            {
                return null;
            }

            if (VisualTreeHelper.GetChildrenCount(dependencyObject) > 0)
            {
                // Depth-first, pre-order: each child is tested before its own descendants, so a
                // focusable element at a shallow branch wins over a deeper one only if it comes
                // first in child order.
                for (var i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
                {
                    var childDependencyObject = VisualTreeHelper.GetChild(dependencyObject, i);

                    if (childDependencyObject != null)
                    {
                        var focusScopeCandidate = childDependencyObject as IInputElement;
                        // A non-focusable element is not a dead end; its subtree is still searched
                        // below, since focusable elements often sit inside non-focusable panels.
                        if (focusScopeCandidate != null && focusScopeCandidate.Focusable)
                        {
                            return focusScopeCandidate;
                        }
                    }

                    // Recursion depth equals the depth of the visual tree, so very deep trees
                    // consume stack proportionally.
                    var focusScope = FindFocusableChild(childDependencyObject);
                    if (focusScope != null)
                    {
                        return focusScope;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the first <see cref="Button"/> with the bound <paramref name="boundCommand"/>.
        /// </summary>
        public static Button FindButtonWithBoundCommand(DependencyObject dependencyObject, ICommand boundCommand)
        {
            // Reference equality on the command, so a button bound to a different instance of an
            // equivalent command is not matched.
            return FindVisualChild<Button>(dependencyObject, arg => arg.Command == boundCommand);
        }

        /// <summary>
        /// Finds the first visual descendant of the given <paramref name="dependencyObject"/>.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject dependencyObject) where T : DependencyObject
        {
            return FindVisualChild<T>(dependencyObject, arg => true);
        }

        /// <summary>
        /// Finds the first visual descendant of the given <paramref name="dependencyObject"/> which matches the given <paramref name="match"/> predicate.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject dependencyObject, Predicate<T> match) where T : DependencyObject
        {
            // The predicate is checked before the null root, so a null predicate throws even when
            // there is nothing to search.
            if (match == null)
            {
                throw new ArgumentNullException("match");
            }

            if (dependencyObject == null)
            {
                return null;
            }

            if (VisualTreeHelper.GetChildrenCount(dependencyObject) > 0)
            {
                for (var i = 0; i < VisualTreeHelper.GetChildrenCount(dependencyObject); i++)
                {
                    var childDependencyObject = VisualTreeHelper.GetChild(dependencyObject, i);

                    // The root itself is never tested, only its descendants, in the same
                    // depth-first order as FindFocusableChild.
                    if (childDependencyObject != null && childDependencyObject is T && match((T)childDependencyObject))
                    {
                        return (T)childDependencyObject;
                    }

                    var childItem = FindVisualChild(childDependencyObject, match);

                    if (childItem != null)
                    {
                        return childItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns all the Focus Scopes that are currently available starting from the Main Window.
        /// </summary>
        /// <see cref="GetAllFocusScopes(System.Windows.DependencyObject)"/>
        public static ObservableCollection<FocusScopeData> GetAllFocusScopes()
        {
            var list = new ObservableCollection<FocusScopeData>();
            // Without an application or main window, for example during startup or in a test host,
            // an empty collection is returned instead of throwing.
            if (Application.Current == null || Application.Current.MainWindow == null)
            {
                return list;
            }

            return GetAllFocusScopes(Application.Current.MainWindow);
        }

        /// <summary>
        /// Returns all the Focus Scopes that are currently available starting from the given startObject.
        /// </summary>
        public static ObservableCollection<FocusScopeData> GetAllFocusScopes(DependencyObject startObject)
        {
            // The start object is included, so a start object that is itself a focus scope appears
            // first; entries follow depth-first visual order.
            var list = new ObservableCollection<FocusScopeData>(
                        from focusScope in EnumerateVisualTree(startObject)
                        where FocusManager.GetIsFocusScope(focusScope)
                        select new FocusScopeData { FocusScope = focusScope, FocusedElement = FocusManager.GetFocusedElement(focusScope) });

            return list;
        }

        /// <summary>
        /// Enumerates the visual tree.
        /// </summary>
        public static IEnumerable<DependencyObject> EnumerateVisualTree(this DependencyObject startObject)
        {
            // Yielded before any check, so a null start produces one null item and then fails when
            // its children are counted.
            yield return startObject;

            foreach (var childObject in EnumerateChildren(startObject))
            {
                yield return childObject;
            }
        }

        /// <summary>
        /// Enumerates all descendants of the given <paramref name="startObject"/>.
        /// </summary>
        /// <param name="startObject">The start object.</param>
        private static IEnumerable<DependencyObject> EnumerateChildren(DependencyObject startObject)
        {
            // The child count is re-read on every iteration because enumeration is lazy and the
            // tree can change between items.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(startObject); i++)
            {
                DependencyObject childObject = VisualTreeHelper.GetChild(startObject, i);

                if (childObject != null)
                {
                    yield return childObject;

                    foreach (var item in EnumerateChildren(childObject))
                    {
                        yield return item;
                    }
                }
            }
        }
    }
}
