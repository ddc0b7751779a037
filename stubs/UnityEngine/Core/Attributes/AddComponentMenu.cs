// Stand-in for the Unity engine: AddComponentMenu, where a script appears in the add-component menu.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AddComponentMenu : Attribute
    {
        private readonly string m_AddComponentMenu;
        private readonly int m_Ordering;

        public AddComponentMenu(string menuName)
        {
            m_AddComponentMenu = menuName;
            m_Ordering = 0;
        }
    }
}
