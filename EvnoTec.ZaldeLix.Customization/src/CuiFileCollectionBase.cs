/*
 * Keeps a list of file paths in which entries are matched by their file name part, compared
 * without case, so a directory change updates an existing entry and does not add a second one.
 * Add, Insert, Remove and Replace each call OnModified after a change, and it flags the owning
 * element as modified unless a CUI file is being parsed. The owner is held only through a weak
 * reference stored in ValueForWeakReference under "mOwner", and it must be a CustomizationElement
 * or a MenuGroup.
 */
using System;

namespace EvnoTec.ZaldeLix.Customization
{
    /// <summary>
    /// 对 LSP/DCL搜索路径列表进行操作的类
    /// </summary>
    public class CuiFileCollectionBase : StringCollectionDataMgd
    {
        internal ElementBase Owner
        {
            // Yields null when no owner was ever set or the owner has been collected.
            get { return ValueForWeakReference["mOwner"]?.Target as ElementBase; }
            set 
            {
                // A null value matches neither type, so it throws as well.
                if (!(value is CustomizationElement || value is MenuGroup))
                {
                    throw new InvalidCastException("Invalid type.");
                }
                // An existing WeakReference is retargeted rather than replaced.
                if (ValueForWeakReference["mOwner"] == null) { ValueForWeakReference["mOwner"] = new WeakReference(value); }
                else { ValueForWeakReference["mOwner"].Target = value; }
            }
        }

        /// <summary>
        /// 获取指定索引位置上的文件名
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns></returns>
        public string GetFileNameByIndex(int index)
        {
            return this[index];
        }

        /// <summary>
        /// 检验值是否可以添加到列表
        /// </summary>
        /// <param name="value"></param>
        protected void OnValidate(object value)
        {
            if (!(value is String))
                throw new InvalidCastException("Invalid type.");
        }
        /// <summary>
        /// 添加搜索路径
        /// </summary>
        /// <param name="fileName">搜索路径</param>
        public int Add(string fileName)
        {
            if (System.String.IsNullOrEmpty(fileName))
                return -1;
            // Example: with "C:\a\x.lsp" stored, Add("c:\A\X.LSP") finds index 0 and the full
            // paths match without case, so nothing changes; Add("D:\b\x.lsp") also finds index 0,
            // but it overwrites that entry, raises OnModified and returns 0.
            int index = IndexOf(fileName);
            if (index >= 0)
            {
                if (Util.IsEqualNoCase(this[index], fileName))//相同就不变
                    return index;
                else//文件名相等，路径不相等;
                {
                    this[index] = fileName;
                    OnModified();
                    return index;
                }
            }
            // A new file name is appended, and the index from the base collection is returned.
            int idx = base.Add(fileName);
            OnModified();
            return idx;
        }

        /// <summary>
        /// 添加文件到搜索路径列表指定位置
        /// </summary>
        /// <param name="fileName">搜索路径</param>
        /// <param name="insertBefore">插入的位置</param>
        public void Add(string fileName, object insertBefore)
        {
            if (String.IsNullOrEmpty(fileName)) return;
            int index = IndexOf(fileName);
            if (index >= 0)
            {
                if (Util.IsEqualNoCase(this[index], fileName))//相同就不变
                    return;
                else//文件名相等，路径不相等;
                {
                    this[index] = fileName;
                    OnModified();
                    return;
                }
            }
            // A non-string insertBefore becomes null, and IndexOf gives -1 for it, as it does for
            // an unknown name, so in both cases the file is appended.
            string beforeItem = insertBefore as string;
            int intInsertBefore = IndexOf(beforeItem);

            if (intInsertBefore < 0)//-1，添加到末尾
                base.Add(fileName);
            else//插入
                base.Insert(intInsertBefore, fileName);
            OnModified();
        }

        /// <summary>
        /// 检查是否包含文件名称
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool Contains(string fileName)
        {
            return IndexOf(fileName) > -1;
        }

        /// <summary>
        /// 添加文件到搜索路径列表指定位置
        /// </summary>
        /// <param name="index">索引</param>
        /// <param name="fileName">搜索路径</param>
        public void Insert(int index, string fileName)
        {
            if (System.String.IsNullOrEmpty(fileName))
                return;
            int idx = IndexOf(fileName);
            if (idx >= 0)
            {
                if (Util.IsEqualNoCase(this[idx], fileName))//相同就不变
                    return;
                else//文件名相等，路径不相等;
                {
                    this[idx] = fileName;
                    OnModified();
                    return;
                }
            }
            // This is reached only for a file name not already present; the position is passed
            // unchanged to the base collection.
            base.Insert(index, fileName);
            OnModified();
        }

        /// <summary>
        /// 获取文件名的索引
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns></returns>
        public int IndexOf(string fileName)
        {
            // Null or empty input never matches, so Contains returns false and Remove does nothing
            // for it.
            if (String.IsNullOrEmpty(fileName))
                return -1;
            for (int i = 0; i < this.Count; i++)
            {
                string item = this[i];
                // Only the name after the last directory separator is compared, and the first
                // match wins.
                if (Util.IsEqualNoCase(System.IO.Path.GetFileName(item), System.IO.Path.GetFileName(fileName)))
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// 移除搜索路径
        /// </summary>
        /// <param name="fileName">文件名</param>
        public void Remove(string fileName)
        {
            if (System.String.IsNullOrEmpty(fileName))
                return;
            int index = IndexOf(fileName);
            if (index > -1)
            {
                RemoveAt(index);
                OnModified();
            }
        }

        /// <summary>
        /// 替换文件
        /// </summary>
        /// <param name="newFile">新文件</param>
        /// <param name="oldFile">旧文件</param>
        public void Replace(string newFile, string oldFile)
        {
            // The entry is found by oldFile's file name, and newFile is stored there as given,
            // without the duplicate check that Add performs.
            int index = IndexOf(oldFile);
            if (index < 0)
                return;
            this[index] = newFile;
            OnModified();
        }

        /// <summary>
        /// 更改后的处理
        /// </summary>
        protected virtual void OnModified()
        {
            // Skipped while CUIParser is loading and when the owner is unset or collected.
            if (!CustomizationSection.IsParsing && Owner != null)
                Owner.SetIsModified();
        }
    }
}
