/*
 * Event data for a FileSystemWatcherEx: it carries an untyped payload, an ArgumentType tag that
 * says how to read that payload, and a NotifyFilters value. A plain List subclass holds several
 * such watchers together.
 */
using System.Collections.Generic;
using System.IO;

namespace FileWatcher
{
    public class WatcherExEventArgs
    {
        public FileSystemWatcherEx Watcher { get; set; }
        public object Arguments { get; set; }
        public ArgumentType ArgType { get; set; }
        public NotifyFilters Filter { get; set; }

        public WatcherExEventArgs(FileSystemWatcherEx watcher, object arguments, ArgumentType argType,
            NotifyFilters filter)
        {
            Watcher = watcher;
            Arguments = arguments;
            ArgType = argType;
            Filter = filter;
        }

        public WatcherExEventArgs(FileSystemWatcherEx watcher, object arguments, ArgumentType argType)
        {
            Watcher = watcher;
            Arguments = arguments;
            ArgType = argType;
            // The shorter constructor defaults Filter to NotifyFilters.Attributes instead of
            // leaving it unset.
            Filter = NotifyFilters.Attributes;
        }
    }

    public class WatchersExList : List<FileSystemWatcherEx>
    {
        public WatchersExList()
        {

        }
    }
}
