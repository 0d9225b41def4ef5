using System;
using System.Data;
using System.Collections;
using System.Reflection;

namespace SOLRINIX.Bases
{
    /// <summary>
    /// Abstract base whose Clone copies every public field of the runtime type by reflection.
    /// </summary>
    public abstract class BaseObject : ICloneable
    {

        #region ICloneable Members
        /// <summary>
        /// 克隆 添加你要克隆管理数组指针中的逻辑
        /// </summary>
        /// <returns>克隆结果</returns>
        public object Clone()
        {
            // The runtime type needs a public parameterless constructor, or CreateInstance throws.
            object obj = System.Activator.CreateInstance(this.GetType());

            // Both field arrays come from the same runtime type, so index pairs each source field
            // with its target field.
            System.Reflection.FieldInfo[] f = obj.GetType().GetFields();

            int index = 0;
            foreach (System.Reflection.FieldInfo fi in this.GetType().GetFields())
            {
                // Fields whose type is ICloneable get a clone of their value, or null. Other fields
                // get the same value or reference.
                Type checkCloneInterface = fi.FieldType.GetInterface("ICloneable", true);
                if (checkCloneInterface != null)
                {
                    ICloneable currentObject = (ICloneable)fi.GetValue(this);
                    f[index].SetValue(obj, currentObject == null ? null : currentObject.Clone());
                }
                else
                {
                    f[index].SetValue(obj, fi.GetValue(this));
                }

                // Collections get a second pass over the already copied field. An array is both
                // ICloneable and IList, so it is first cloned above and then its cloneable
                // elements are replaced in that copy.
                Type checkEnumerableInterface = fi.FieldType.GetInterface("IEnumerable", true);

                //Add yourself Clone logic 添加你要克隆管理数组指针中的逻辑
                if (checkEnumerableInterface != null && fi.GetValue(this) != null)
                {
                    IEnumerable currentEnumerable = (IEnumerable)fi.GetValue(this);
                    Type checkListInterface = f[index].FieldType.GetInterface("IList", true);
                    Type checkDictionaryInterface = f[index].FieldType.GetInterface("IDictionary", true);
                    int j = 0;

                    #region if Is IList  如果是IList
                    // j follows the enumeration order, so iList[j] replaces the element at the
                    // same position as the source item. A list that is not cloneable was copied
                    // by reference, so the copy gets a new list of the same type first.
                    if (checkListInterface != null)
                    {
                        IList iList = (IList)f[index].GetValue(obj);
                        if (iList == currentEnumerable) { iList = (IList)Activator.CreateInstance(iList.GetType(), currentEnumerable); f[index].SetValue(obj, iList); }
                        foreach (object item in currentEnumerable)
                        {
                            checkCloneInterface = item == null ? null : item.GetType().GetInterface("ICloneable", true);
                            if (checkCloneInterface != null)
                            {
                                ICloneable clone = (ICloneable)item;
                                iList[j] = clone.Clone();
                            }
                            j++;
                        }
                    }
                    #endregion
                    #region if Is IDictionary 如果是IDictionary
                    else if (checkDictionaryInterface != null)
                    {
                        IDictionary iDic = (IDictionary)f[index].GetValue(obj);
                        if (iDic == currentEnumerable) { iDic = (IDictionary)Activator.CreateInstance(iDic.GetType(), currentEnumerable); f[index].SetValue(obj, iDic); }
                        j = 0;
                        // Enumerating through IDictionary yields DictionaryEntry items, generic
                        // dictionaries too. Values are replaced by key in the copied dictionary.
                        foreach (DictionaryEntry item in (IDictionary)currentEnumerable)
                        {
                            checkCloneInterface = item.Value == null ? null : item.Value.GetType().GetInterface("ICloneable", true);
                            if (checkCloneInterface != null)
                            {
                                ICloneable clone = (ICloneable)item.Value;
                                iDic[item.Key] = clone.Clone();
                            }
                            j++;
                        }
                    }
                    #endregion

                }
                index++;
            }
            return obj;
        }
        #endregion



    }
}
