/*
 * Supplies one audio track's file path, title, artist, album and total time as strings.
 */
using System;
using AxWMPLib;
using WMPLib;
using System.Windows.Forms;

namespace urDrive.WindowsFormsControlLibrary
{    
    public interface IMp3PlayerInput
    {
        String GetFullPath();
        String GetTitle();
        String GetArtist();
        String GetAlbum();
        String GetTotalTime();
    }
}
