/*
 * Holds document save details (file name, status, notes, expiry) and sharing settings, with
 * SharingInfo for each share and UserInfo as a user record. Only SharedFor, SharedForUserID and
 * IsSharedForUserFound raise PropertyChanged; other properties change silently.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace FENRANIA.WCFDomain.Models.Advanced;

public class SharingInfo
{
    public Guid DmdDocumentID { get; set; }

    public string UserName { get; set; }

    public string UserID { get; set; }

    public bool EditPrivileges { get; set; }
}

public class UserInfo
{
    public string UserName { get; set; }

    public string UserID { get; set; }

    public int CompanyID { get; set; }
}

public class SaveFileModel : INotifyPropertyChanged
{
    private string sharedFor;
    private string sharedForUserID;

    public SaveFileModel()
    {
        // Both start as the empty GUID, so IsSharedForUserFound can parse the value and report
        // false.
        sharedForUserID = System.Guid.Empty.ToString();
        SharedWithList = new ObservableCollection<SharingInfo>();
        SharedForUserID = System.Guid.Empty.ToString();
    }

    public Guid DmdDocumentID { get; set; }

    public int CompanyID { get; set; }

    public DateTime? OfferExpires { get; set; }

    public string OfferContent { get; set; }

    public int DmdDocumentStatusID { get; set; }

    public string FileName { get; set; }

    public string Notes { get; set; }

    public bool Shared { get; set; }

    public string SharedFor
    {
        get => sharedFor;
        set
        {
            sharedFor = value;
            // Changing the target name resets its user ID to the empty GUID, so a previously found
            // user no longer counts until a new ID is set.
            SharedForUserID = System.Guid.Empty.ToString();
            RaisePropertyChanged("SharedFor");
        }
    }

    public string SharedForUserID
    {
        get => sharedForUserID;
        set
        {
            sharedForUserID = value;
            RaisePropertyChanged("SharedForUserID");
            RaisePropertyChanged("IsSharedForUserFound");
        }
    }

    /// <summary>
    /// Guid.Parse throws on null or non-GUID text, so SharedForUserID must always hold a GUID
    /// string.
    /// </summary>
    public bool IsSharedForUserFound => Guid.Parse(SharedForUserID) != System.Guid.Empty;

    public bool SharedWritePerm { get; set; }

    public ObservableCollection<SharingInfo> SharedWithList { get; set; }

    public string ErrorMessage { get; set; }

    public event PropertyChangedEventHandler PropertyChanged;

    public void RaisePropertyChanged(string propertyName)
    {
        // Copying the handler first keeps a subscriber removed between the check and the call from
        // causing a null invocation.
        var handler = PropertyChanged;
        if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
    }

    protected void RaisePropertyChanged(params string[] propertyNames)
    {
        foreach (var name in propertyNames) RaisePropertyChanged(name);
    }
}
