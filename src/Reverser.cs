using System;
using System.Collections.Generic;
using System.Reflection;

namespace SOLRINIX.Bases
{
    /// <summary>
    /// 排序信息：属性名和排序方向
    /// </summary>
    public struct ReverserInfo
    {
        public enum Direction { ASC = 0, DESC }
        public string name;
        public Direction direction;
    }

    /// <summary>
    /// 列表混排。用于反射类成员属性进行自定义排序。
    /// </summary>
    public class Reverser<T> : IComparer<T>
    {
        /// <summary>
        /// The struct default gives direction ASC (0) until it is set.
        /// </summary>
        private ReverserInfo info;
        private Type type = null;

        /// <summary>
        /// 列表混排构造函数。根据类的类型，属性和排序方向进行混排。
        /// </summary>
        /// <param name="type">类类型</param>
        /// <param name="name">属性名</param>
        /// <param name="direction">排序方向</param>
        /// <example>
        /// type = typeof(Class);
        /// info.name = "Property Name"
        /// info.direction = "ASC";
        /// Reverser reverser = new Reverser(type, info.name, info.direction);
        /// ArrayList array = new ArrayList();
        /// array.Add((object)info);
        /// array.reverser(reverser);
        /// </example>
        public Reverser(Type type, string name, ReverserInfo.Direction direction)
        {
            this.type = type;
            info.name = name;
            // Skipping ASC has the same effect as assigning it, because the field already defaults
            // to ASC.
            if (direction != ReverserInfo.Direction.ASC) info.direction = direction;
        }

        /// <summary>
        /// 列表混排构造函数。根据类名称，属性和排序方向进行混排。
        /// </summary>
        /// <param name="classname">类名称</param>
        /// <param name="name">属性名</param>
        /// <param name="direction">排序方向</param>
        /// <example>
        /// type = typeof(Class).FullName;
        /// info.name = "Property Name"
        /// info.direction = "ASC";
        /// Reverser reverser = new Reverser(type, info.name, info.direction);
        /// ArrayList array = new ArrayList();
        /// array.Add((object)info);
        /// array.reverser(reverser);
        /// </example>
        public Reverser(string className, string name, ReverserInfo.Direction direction)
        {
            try
            {
                // throwOnError is true, so an unknown class name throws. Callers get a plain
                // Exception that carries only the message, without the original type or stack.
                type = Type.GetType(className, true);
                info.name = name;
                info.direction = direction;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 列表混排
        /// </summary>
        /// <param name="t">类</param>
        /// <param name="name">属性</param>
        /// <param name="direction">方向</param>
        public Reverser(T t, string name, ReverserInfo.Direction direction)
        {
            // A null t throws NullReferenceException here.
            type = t.GetType();
            info.name = name;
            info.direction = direction;
        }

        int IComparer<T>.Compare(T t1, T t2)
        {            
            // The property is read by reflection on every comparison. It must be a public instance
            // property of type, and every item must be an instance of that type, or InvokeMember
            // throws.
            object ob1 = type.InvokeMember(info.name, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public, null, t1, null);
            object ob2 = type.InvokeMember(info.name, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public, null, t2, null);
            // Descending order is done by swapping the operands rather than negating the result.
            if (info.direction != ReverserInfo.Direction.ASC)
                Swap(ref ob1, ref ob2);
            // Strings compare ignoring case under the current culture. Other values must implement
            // IComparable or the comparer throws ArgumentException. Null sorts before non-null.
            return new System.Collections.CaseInsensitiveComparer().Compare(ob1, ob2);
        }

        private void Swap(ref object x, ref object y)
        {
            object temp = x;
            x = y;
            y = temp;
        }
    }
}
