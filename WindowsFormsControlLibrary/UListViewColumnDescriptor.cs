/*
 * Describes list view columns. Each descriptor holds a header title, an optional alternate name, a
 * width, integer retrieval keys, and sortable, visible and resizable flags. The title is either a
 * fixed string or, when a selector is given, read from the shared variable pool on every access,
 * so it follows later changes to the pool. The three subclasses add their own retrieval keys, and
 * each overrides exactly one of the three Is...Column checks, so callers can tell column kinds
 * apart without type tests.
 */
using System.Text;
using urDrive.Utility;
using static urDrive.Utility.DataPoolsWrapper;

namespace urDrive.WindowsFormsControlLibrary
{
    public class UListViewColumnDescriptor
    {
        private const string	DEFAULT_NAME = "Column";	
        private const int    DEFAULT_WIDTH = 100;
        /// <summary>
        /// The subclasses declare their own DEFAULT_KEY constants, also 1, because this one has
        /// default private access.
        /// </summary>
        const int    DEFAULT_KEY   = 1;

        /// <summary>
        /// __NONEXISTENT__ marks a fixed-text column, and any other value makes Name read the pool.
        /// It is protected, so a subclass may change it after construction.
        /// </summary>
        protected UrDriveVariablesSelectorEnum _nameSelector;
        public string Name
        {
            get
            {
                // The pool is queried on every read, and any exception falls through to _sName.
                // Selector-built columns store an empty string in _sName, so a failed lookup
                // yields an empty title rather than DEFAULT_NAME.
                try
                {
                    if (_nameSelector != UrDriveVariablesSelectorEnum.__NONEXISTENT__)
                    {
                        return AppCommon.DataPool.urDriveVarPool.GetString(_nameSelector);
                    }
                }
                catch { }
                return _sName;
            }
            // The setter is private, so the fixed title can only be set by a constructor.
            private set
            {
                _sName = value;
            }
        }

        public string UniName 
        { 
            get 
            {
            // This falls back to the raw _sName field, not to Name, so a selector-built column
            // with no alternate name returns an empty string rather than the pool text. A null or
            // empty _uniName both trigger the fallback.
            if (string.IsNullOrEmpty(_uniName)) return _sName; 
                return _uniName;
            }
            set
            {
                _uniName = value;
            }
        }
        public int Width { get { return _nWidth; } set { _nWidth = value; } }
        public int ColumnValueRetrievalKey { get { return _nColumnValueRetrievalKey; } set { _nColumnValueRetrievalKey = value; } }
        /// <summary>
        /// Every constructor sets this to -1 except the selector overload that takes the optional
        /// temporary key.
        /// </summary>
        public int ColumnTmpValueRetrievalKey { get { return _nColumnTmpValueRetrievalKey; } set { _nColumnTmpValueRetrievalKey = value; } }

        public bool Sortable { get { return _bSortable; } set { _bSortable = value; } }
        public bool Visable { get { return _bVisable; } set { _bVisable = value; } }
        public bool Resizable { get { return _bResizable; } set { _bResizable = value; } }

        string _sName = DEFAULT_NAME;
        string _uniName = string.Empty;
        int    _nWidth = DEFAULT_WIDTH;
        /// <summary>
        /// These two fields are public as well as wrapped by properties, so writes through either
        /// path change the same value.
        /// </summary>
        public int    _nColumnValueRetrievalKey = DEFAULT_KEY;
        public int    _nColumnTmpValueRetrievalKey = -1;
        bool   _bSortable = true;
        bool   _bVisable = true;
        bool   _bResizable = true;

        /// <summary>
        /// Each constructor sets Sortable and Resizable explicitly, to true unless they are passed
        /// in. Visable is never set here and stays at its field default of true.
        /// </summary>
        public UListViewColumnDescriptor(string sName, int nWidth, int nColumnValueRetrievalKey)
        {
            Name = sName;
            _nameSelector = UrDriveVariablesSelectorEnum.__NONEXISTENT__;
            Width = nWidth;
            ColumnValueRetrievalKey = nColumnValueRetrievalKey;
            ColumnTmpValueRetrievalKey = -1;
            _bSortable = true;
            _bResizable = true;
        }
        public UListViewColumnDescriptor(UrDriveVariablesSelectorEnum nameSelector, int nWidth, int nColumnValueRetrievalKey, int nColumnTmpValueRetrievalKey = -1)
        {
            Name = string.Empty;
            _nameSelector = nameSelector;
            Width = nWidth;
            ColumnValueRetrievalKey = nColumnValueRetrievalKey;
            ColumnTmpValueRetrievalKey = nColumnTmpValueRetrievalKey;
            _bSortable = true;
            _bResizable = true;
        }
        /// <summary>
        /// This is the only overload that sets the alternate name. All the others leave _uniName
        /// empty, so UniName falls back to _sName.
        /// </summary>
        public UListViewColumnDescriptor(string sName, string uniName, int nWidth, int nColumnValueRetrievalKey, bool bSortable, bool bResizable)
        {
            Name = sName;
            _uniName = uniName;
            _nameSelector = UrDriveVariablesSelectorEnum.__NONEXISTENT__;
            Width = nWidth;
            ColumnValueRetrievalKey = nColumnValueRetrievalKey;
            ColumnTmpValueRetrievalKey = -1;
            _bSortable = bSortable;
            _bResizable = bResizable;
        }
        public UListViewColumnDescriptor(string sName, int nWidth, int nColumnValueRetrievalKey, bool bSortable, bool bResizable)
        {
            Name = sName;
            _nameSelector = UrDriveVariablesSelectorEnum.__NONEXISTENT__;
            Width = nWidth;
            ColumnValueRetrievalKey = nColumnValueRetrievalKey;
            ColumnTmpValueRetrievalKey = -1;
            _bSortable = bSortable;
            _bResizable = bResizable;
        }
        public UListViewColumnDescriptor(UrDriveVariablesSelectorEnum nameSelector, int nWidth, int nColumnValueRetrievalKey, bool bSortable, bool bResizable)
        {
            Name = string.Empty;
            _nameSelector = nameSelector;
            Width = nWidth;
            ColumnValueRetrievalKey = nColumnValueRetrievalKey;
            ColumnTmpValueRetrievalKey = -1;
            _bSortable = bSortable;
            _bResizable = bResizable;
        }

        /// <summary>
        /// These are type tags overridden by the subclasses, and a plain descriptor answers false
        /// to all three.
        /// </summary>
        public virtual bool IsProgressColumn() { return false; }
        public virtual bool IsRatingsColumn() { return false; }
        public virtual bool IsOperationsColumn() { return false; }
   }

    public class UListViewProgressColumnDescriptor : UListViewColumnDescriptor
    {
        const int DEFAULT_KEY = 1;
        public override bool IsProgressColumn() { return true; }

        public int CurrentProgressRetrievalKey { get { return _nCurrentProgressRetrievalKey; } set { _nCurrentProgressRetrievalKey = value; } }
        public int CurrentStatusRetrievalKey { get { return _nCurrentStatusRetrievalKey; } set { _nCurrentStatusRetrievalKey = value; } }

        /// <summary>
        /// The initializers give 1, but both constructors overwrite these fields after the base
        /// constructor has run.
        /// </summary>
        public int _nCurrentProgressRetrievalKey = DEFAULT_KEY;
        public int _nCurrentStatusRetrievalKey = DEFAULT_KEY;
        public UListViewProgressColumnDescriptor(string sName, int nWidth, int nColumnValueRetrievalKey,
            int nCurrentProgressRetrievalKey, int nCurrentStatusRetrievalKey) :
            base(sName, nWidth, nColumnValueRetrievalKey)
        {
            _nCurrentProgressRetrievalKey = nCurrentProgressRetrievalKey;
            _nCurrentStatusRetrievalKey = nCurrentStatusRetrievalKey;
        }
        public UListViewProgressColumnDescriptor(UrDriveVariablesSelectorEnum nameSelector, int nWidth, int nColumnValueRetrievalKey,
    int nCurrentProgressRetrievalKey, int nCurrentStatusRetrievalKey) :
            base(nameSelector, nWidth, nColumnValueRetrievalKey)
        {
            _nCurrentProgressRetrievalKey = nCurrentProgressRetrievalKey;
            _nCurrentStatusRetrievalKey = nCurrentStatusRetrievalKey;
        }
    }


    public class UListViewRatingsColumnDescriptor : UListViewColumnDescriptor
    {
        const int DEFAULT_KEY = 1;
        public override bool IsRatingsColumn() { return true; }

        public int TmpRatingRetrievalKey { get { return _nTmpRatingRetrievalKey; } set { _nTmpRatingRetrievalKey = value; } }

        /// <summary>
        /// This defaults to 1, but both constructors overwrite it with the key they are passed.
        /// </summary>
        public int _nTmpRatingRetrievalKey = DEFAULT_KEY;
        public UListViewRatingsColumnDescriptor(string sName, int nWidth, int nColumnValueRetrievalKey, int nTmpRatingRetrievalKey) :
            base(sName, nWidth, nColumnValueRetrievalKey)
        {
            _nTmpRatingRetrievalKey = nTmpRatingRetrievalKey;
        }
        public UListViewRatingsColumnDescriptor(UrDriveVariablesSelectorEnum nameSelector, int nWidth, int nColumnValueRetrievalKey, int nTmpRatingRetrievalKey) :
            base(nameSelector, nWidth, nColumnValueRetrievalKey)
        {
            _nTmpRatingRetrievalKey = nTmpRatingRetrievalKey;
        }
    }


    public class UListViewOperationsColumnDescriptor : UListViewColumnDescriptor
    {
        public override bool IsOperationsColumn() { return true; }

        /// <summary>
        /// This forwards to the base overload that takes an alternate name, so an operations column
        /// is always fixed-text with its own UniName.
        /// </summary>
        public UListViewOperationsColumnDescriptor(string sName, string uniName, int nWidth, int nColumnValueRetrievalKey, bool bSortable, bool bResizeable) :
            base(sName, uniName, nWidth, nColumnValueRetrievalKey, bSortable, bResizeable)
        {

        }
    }
}
