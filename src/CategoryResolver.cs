using KKMGMSuite.SDK.Mi.Context;
using System;
using System.Collections.Generic;

namespace Mi.RK7
{
    /// <summary>
    /// Связывает идентификатор блюда чека с категорией менюблюда
    /// </summary>
    public class CategoryResolver
    {
        readonly ILogger _log;
        volatile Dictionary<string, string> _dishMap;
        public CategoryResolver(ILogger log)
        {
            _log = log;
            _dishMap = new Dictionary<string, string>();
        }

        /// <summary>
        /// Обновляет словарь DishIdent с полным путём категории менюблюд
        /// </summary>
        public bool UpdateMenuData(string getRefDataResultString)
        {
            try
            {
                var menuItems = new Dictionary<string, string>();
                dynamic getRefData = DynamicXml.Parse(getRefDataResultString);
                foreach (var menuItem in getRefData.RK7Reference.Items.Item)
                {
                    // Backslashes in the category path become "&&", so a path like A\B is stored
                    // as A&&B.
                    menuItems.Add(menuItem["Ident"], ((string)menuItem["CategPath"]).Replace("\\", "&&"));
                }
                // The map is built in full before this swap, so a parse failure or a duplicate
                // Ident (Add throws) leaves the previous map in place and readers never see a
                // half-filled one.
                _dishMap = menuItems;
                _log.Info(this, _dishMap.Count + " menu items loaded");
            }
            catch (Exception ex)
            {
                _log.Error(this, "Failed to parse menu intems: " + ex.Message);
                return false;
            }
            return true;
        }

        public string Resolve(string dishId)
        {
            // Reads the field once, so a menu swap on another thread cannot make the lookup throw.
            string category;
            return _dishMap.TryGetValue(dishId, out category) ? category : "unknown";
        }
    }
}
