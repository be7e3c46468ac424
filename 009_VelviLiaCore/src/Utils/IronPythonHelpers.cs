using Spotfire.Dxp.Data;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using System;
using Spotfire.Dxp.Application;

namespace VelviLia.Core.Utils
{
    public static class IronPythonHelpers
    {
        /// <summary>
        /// Returns the Hello World message
        /// </summary>
        public static string HelloWorld()
        {
            return "Hello World";
        }

        /// <summary>
        /// Add page to document with existing title parsed if necessary to make it unique.
        /// </summary>
        /// <param name="titleSeed">Suggested title for page, used name uniquifying logic</param>
        /// <param name="document">The document to add the page to</param>
        public static Page AddPage(string titleSeed, Document document)
        {
            string finalTitle = titleSeed.Trim();
            finalTitle = GetPageUniqueName(finalTitle,document);

            //If there is a page with the same title
            if (document.Pages.Any(p => p.Title == finalTitle))
            {
                return document.Pages.First(p => p.Title == finalTitle);
            }

            //Use reflection to call the Page constructor
            Type t = typeof(Page);

            object pageObject = null;

            var ctor = t.GetConstructor(
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                null,
                new Type[] { typeof(string) },
                null);

            if (ctor != null)
            {
                pageObject = ctor.Invoke(new object[] { finalTitle });
            }
            else
            {
                // Otherwise, try (string, bool)
                ctor = t.GetConstructor(
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic,
                    null,
                    new Type[] { typeof(string), typeof(bool) },
                    null);

                if (ctor != null)
                {
                    pageObject = ctor.Invoke(new object[] { finalTitle, false });
                }
            }

            if (pageObject == null)
            {
                throw new InvalidOperationException("No suitable Page constructor found.");
            }

            typeof(PageCollection).GetMethod("InternalAdd", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.Invoke(document.Pages, new object[] { pageObject });

            return pageObject as Page;
        }

        public static string GetPageUniqueName(string titleSeed, Document document, int? uniqueIndex = null)
        {
            var uniqueName = titleSeed;
            if (String.IsNullOrEmpty(uniqueName))
            {
                uniqueName = "Page";
            }

            uniqueName = uniqueIndex == null ? uniqueName : $"{uniqueName} ({uniqueIndex})";

            //If there is a page with the same title
            if (document.Pages.Any(p => p.Title == uniqueName))
            {
                var _uniqueIndex = uniqueIndex != null ? uniqueIndex + 1 : 0;
                uniqueName = GetPageUniqueName(titleSeed,document,_uniqueIndex);
                return uniqueName;
            }

            return uniqueName;
        }

        /// <summary>
        /// Deserialize a JSON string to C# objects recursively with Newtonsoft.Json
        /// </summary>
        /// <param name="jsonString"></param>
        public static dynamic DeserializeJson(string jsonString)
        {
            return JsonConvert.DeserializeObject<dynamic>(jsonString
                , new Newtonsoft.Json.JsonSerializerSettings
                {
                    Converters = new List<JsonConverter> { new RecursiveDictionaryConverter() }
                }
            );
        }
    }
}
