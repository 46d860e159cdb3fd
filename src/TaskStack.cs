namespace Tomate
{
    /// <summary>
    /// Undo and redo, one pair of stacks per page id. Every step is a deep copy of a whole page.
    /// </summary>
    public static class TaskStack
    {
        class Steps
        {
            public readonly Stack<PageData> undo = new();
            public readonly Stack<(PageData next, PageData back)> redo = new();
        }

        public static string Folder = Info.TempFolder;
        static readonly Dictionary<int, Steps> pages = new();
        static int current;
        static PageData stock, pre;

        static Steps Get(int idx)
        {
            if (!pages.TryGetValue(idx, out Steps s))
                pages[idx] = s = new Steps();
            return s;
        }

        static PageData Copy(PageData page) => page.CopyTo(page.Index, page);

        static void Push(PageData copy)
        {
            Steps s = Get(copy.Index);
            s.undo.Push(copy);
            s.redo.Clear();
        }

        public static void NewPage(int idx) => pages[idx] = new Steps();

        public static void Delete(int idx) => pages.Remove(idx);

        public static void ChangePage(int idx) => current = idx;

        /// <summary>
        /// With commit false, keeps a copy of page as it is before a change (null drops it); with
        /// commit true, the kept copy becomes one undo step. Without a kept copy nothing is added.
        /// </summary>
        public static void Stock(PageData page = null, bool commit = true)
        {
            if (!commit)
                stock = page == null ? null : Copy(page);
            else if (stock != null)
            {
                Push(stock);
                stock = null;
            }
        }

        /// <summary>
        /// Records page as it is now as one undo step.
        /// </summary>
        public static void Stack(PageData page) => Push(Copy(page));

        /// <summary>
        /// Keeps the current page, which Undo puts on the redo stack.
        /// </summary>
        public static void PreUndo(PageData page)
        {
            current = page.Index;
            pre = Copy(page);
        }

        public static PageData Undo()
        {
            Steps s = Get(current);
            if (s.undo.Count == 0)
                return null;
            PageData pd = s.undo.Pop();
            s.redo.Push((pre, Copy(pd)));
            return pd;
        }

        public static PageData Redo()
        {
            Steps s = Get(current);
            if (s.redo.Count == 0)
                return null;
            var (next, back) = s.redo.Pop();
            s.undo.Push(back);
            return next;
        }
    }
}
