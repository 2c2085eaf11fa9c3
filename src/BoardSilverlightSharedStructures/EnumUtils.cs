using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace BoardSilverlightSharedStructures
{
    public static class EnumUtils
    {
        private static T GetAttribute<T>(this Enum me) where T : class 
        {
#if NETFX_CORE || PORTABLE && WINDOWS_PHONE // WinRT and PCL
            var fieldInfo = me.GetType().GetRuntimeField(me.ToString());
            var attributes = fieldInfo.GetCustomAttributes(typeof (T), false).ToArray();
#else
            FieldInfo fieldInfo = me.GetType().GetField(me.ToString());
            object[] attributes = fieldInfo == null ? new object[0] : fieldInfo.GetCustomAttributes(typeof(T), false);
#endif
#if NETCF
            if (attributes.Length == 0) return null;
            return attributes[0] as T;
#else
            return attributes.Length > 0 ? attributes[0] as T : null;
#endif
        }

        public static string GetDescription(this Enum me)
        {
            var attrib = me.GetAttribute<DescriptionAttribute>();
            return attrib == null ? me.ToString() : attrib.Description;
        }

        public static string GetCategory(this Enum me)
        {
            var attrib = me.GetAttribute<CategoryAttribute>();
            return attrib == null ? me.ToString() : attrib.Category;
        }

        public static bool GetUIVisibility(this Enum me)
        {
            UIVisibilityAttribute attrib = me.GetAttribute<UIVisibilityAttribute>();
            return attrib == null || attrib.IsVisible;
        }
        
        public static Array GetFiltered(Type enumType,object groupName) 
        {
            return Enum.GetValues(enumType).Cast<Enum>().Where(item => item.GetCategory() == groupName.ToString()).ToArray();
        }
        public static string GetBoardString(this Enum me)
        {
            var attrib = me.GetAttribute<BoardStringAttribute>();
            return attrib == null ? me.ToString() : attrib.CustomString;
        }
    }
}
