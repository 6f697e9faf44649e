/*
 * Builds an NHibernate criteria query for T that eagerly loads association chains given as
 * slash-separated paths. Paths are collected through chained AddPath calls. CreateDetachedCriteria
 * walks each path segment by segment with PreloadPathEnumerator and adds one left outer join alias
 * for each distinct prefix, reusing aliases that already exist.
 */
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using NHibernate.Transform;

namespace Ralsatra.ApplicationFramework.NH.Persistence
{
    public class JoinCriteriaHelper<T>
    {
       private const string AliasPrefix = "alias_";
       private const char AliasSeperator = '_';

       /// <summary>
       /// Paths are kept in the order added; an empty or null path is accepted here but makes
       /// CreateAliases throw InvalidOperationException.
       /// </summary>
       private readonly List<PreloadPath> paths = new List<PreloadPath>();

       public JoinCriteriaHelper<T> AddPath(string path)
       {
           paths.Add(new PreloadPath(path));

           return this;
       }

       public DetachedCriteria CreateDetachedCriteria()
       {
           var detachedCriteria = DetachedCriteria.For<T>();

           // Left outer joins to collections repeat the root row once per child, so duplicate root
           // entities are removed from the result.
           detachedCriteria.SetResultTransformer(new DistinctRootEntityResultTransformer());

           return CreateAliases(detachedCriteria);
       }

       public ICriteria CreateExecutableCriteria(ISession session)
       {
           return CreateDetachedCriteria().GetExecutableCriteria(session);
       }

       private DetachedCriteria CreateAliases(DetachedCriteria dc)
       {
          var aliases = new Dictionary<string, string>();

          foreach (var preloadPath in paths)
          {
             var preloadPathEnumerator = new PreloadPathEnumerator(preloadPath);
             while (preloadPathEnumerator.MoveNext())
             {
                var property = preloadPathEnumerator.Current;
                var path = preloadPathEnumerator.CurrentPath;
                var parentPath = preloadPathEnumerator.PreviousPath;
                //we got a non existent alias (path), then create join between parent and alias
                if (!aliases.ContainsValue(path))
                {
                    // Only a first segment lacks a mapped parent, since its PreviousPath is empty
                    // and each earlier prefix was mapped on the previous step; such a segment is
                    // joined directly on a root property.
                    if (!aliases.ContainsValue(parentPath))
                    {
                        //parent path does not exist, create a new alias and join between root and this rel.
                        var aliasName = JoinCriteriaHelper<T>.ToAlias(path);
                        aliases.Add(aliasName, path);
                        dc.CreateAlias(property, aliasName, JoinType.LeftOuterJoin);
                    }
                    else
                    {
                        //create alias and map to the parent alias
                        var aliasName = JoinCriteriaHelper<T>.ToAlias(parentPath);
                        var newAliasName = JoinCriteriaHelper<T>.ToAlias(path);                        
                        aliases.Add(newAliasName, path);
                        // For "Orders/Lines" this joins "alias_Orders.Lines" as
                        // "alias_Orders_Lines"; a later "Orders/Notes" reuses "alias_Orders" and
                        // adds only its own alias.
                        dc.CreateAlias( aliasName + "." + property, newAliasName, JoinType.LeftOuterJoin);
                    }
                }
             }
          }

          return dc;
       }

       private static string ToAlias(string path)
       {
          if(string.IsNullOrEmpty(path))
          {
             return string.Empty;
          }

          // Example: "Orders/Lines" becomes "alias_Orders_Lines".
          return AliasPrefix + path.Replace(PreloadPath.PathSeparator, AliasSeperator);
       }
    }
}
