using System;

namespace De.Lantavo.Common.Localization
{
    /// <summary>
    /// Licensed context to define the scope.
    /// </summary>
    public enum SelvoMexContext :
        int
    {
        /// <summary>
        /// The general scope.
        /// </summary>
        General = 0,
        /// <summary>
        /// The constant scope, whose resource keys carry no context suffix.
        /// </summary>
        Constant,
    }

    /// <summary>
    /// Licensed button to denote elementary tasks.
    /// </summary>
    public enum SelvoMexButton :
        int
    {
        /// <summary>
        /// Denotes an unknown or non-licensed label.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Denotes a button starting the confirm process by doing AFFIRM.
        /// </summary>
        Affirm,
        /// <summary>
        /// Denotes a button starting the confirm process by doing NEGATE.
        /// </summary>
        Negate,
        /// <summary>
        /// Denotes a button to confirm the process.
        /// </summary>
        Confirm,
        /// <summary>
        /// Denotes a button to cancel the process.
        /// </summary>
        Cancel,
        /// <summary>
        /// Denotes a button to open a tile or another means that hides
        /// following sub-ordinated elements.
        /// </summary>
        Open,
        /// <summary>
        /// Denotes a button to close a tile or another means that shows
        /// following sub-ordinated elements.
        /// </summary>
        Close,
        /// <summary>
        /// Denotes a button to create something.
        /// </summary>
        Create,
        /// <summary>
        /// Denotes a button to edit something.
        /// </summary>
        Edit,
        /// <summary>
        /// Denotes a button to edit an item in a list of unprinted items.
        /// </summary>
        EditUnprinted,
        /// <summary>
        /// Denotes a button to reset something.
        /// </summary>
        Reset,
        /// <summary>
        /// Denotes a button to save something.
        /// </summary>
        Save,
        /// <summary>
        /// Denotes a button to delete the selected item(s).
        /// </summary>
        Delete,
        /// <summary>
        /// Denotes a button to add the specified item(s).
        /// </summary>
        Add,
        /// <summary>
        /// Denotes a button to remove the selected item(s).
        /// </summary>
        Remove,
        /// <summary>
        /// Denotes a button to select all items.
        /// </summary>
        SelectAll,
        /// <summary>
        /// Denotes a button to deselect all items.
        /// </summary>
        SelectNone,
        /// <summary>
        /// Denotes a button to invert the selection of all items.
        /// </summary>
        SelectInvert,
        /// <summary>
        /// Denotes a button to invert the order of all items in a given listing.
        /// </summary>
        ReverseOrder,
        /// <summary>
        /// Denotes a button to submit a job.
        /// </summary>
        Submit,
        /// <summary>
        /// Denotes a button to submit a job in a paused state.
        /// </summary>
        SubmitPaused,
        /// <summary>
        /// Denotes a button to store a job.
        /// </summary>
        Store,
        /// <summary>
        /// Denotes a button to submit unprinted pages.
        /// </summary>
        SubmitUnprinted,
        /// <summary>
        /// Denotes a button to pause a job.
        /// </summary>
        PauseJob,
        /// <summary>
        /// Denotes a button to resume a job.
        /// </summary>
        ResumeJob,
        /// <summary>
        /// Denotes a button to reopen a job.
        /// </summary>
        ReopenJob,
        /// <summary>
        /// Denotes a button to pause a queue.
        /// </summary>
        PauseQueue,
        /// <summary>
        /// Denotes a button to resume a queue.
        /// </summary>
        ResumeQueue,
        /// <summary>
        /// Denotes a button to move an item to the top of a given list.
        /// </summary>
        MoveTop,
        /// <summary>
        /// Denotes a button to move an item up within the given list.
        /// </summary>
        MoveUp,
        /// <summary>
        /// Denotes a button to move an item down within the given list.
        /// </summary>
        MoveDown,
        /// <summary>
        /// Denotes a button to move an item to the bottom of a given list.
        /// </summary>
        MoveBottom,
        /// <summary>
        /// Denotes a button to start scanning.
        /// </summary>
        Scan,
        /// <summary>
        /// Denotes a button to start copying.
        /// </summary>
        Copy,
        /// <summary>
        /// Denotes a button to start printing.
        /// </summary>
        Print,
        /// <summary>
        /// Denotes a button to log on sombody.
        /// </summary>
        LogOn,
        /// <summary>
        /// Denotes a button to log off sombody.
        /// </summary>
        LogOff,
        /// <summary>
        /// Denotes a button to sombody in.
        /// </summary>
        LogIn,
        /// <summary>
        /// Denotes a button to log sombody out.
        /// </summary>
        LogOut,
        /// <summary>
        /// Denotes a button to start something.
        /// </summary>
        Start,
        /// <summary>
        /// Denotes a button to stop something.
        /// </summary>
        Stop,
        /// <summary>
        /// Denotes a button to apply something.
        /// </summary>
        Apply,
        /// <summary>
        /// Denotes a button to turn an option on.
        /// </summary>
        On,
        /// <summary>
        /// Denotes a button to turn an option off.
        /// </summary>
        Off,
        /// <summary>
        /// Denotes a button to get help about something.
        /// </summary>
        Help,
        /// <summary>
        /// Denotes a button to select an item.
        /// </summary>
        Select,
        /// <summary>
        /// Denotes a button to overwrite something
        /// </summary>
        Overwrite,
        /// <summary>
        /// Denotes a button to navigate back
        /// </summary>
        Back,
        /// <summary>
        /// Denotes a button to navigate to the next step
        /// </summary>
        Next,
        /// <summary>
        /// Denotes a button to ignore all items.
        /// </summary>
        IgnoreAll,
    }

    /// <summary>
    /// Licensed special buttons to denote extraordinary tasks.
    /// </summary>
    public enum SelvoMexSpecialButton :
        int
    {
        /// <summary>
        /// Denotes an unknown or non-licensed label.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Denotes a button to abort a job or another process.
        /// </summary>
        Abort,
        /// <summary>
        /// Denotes a button to enable AOI for all pen/color combinations.
        /// </summary>
        ActivateAll,
        /// <summary>
        /// Denotes a button to add a connection to a remote host.
        /// </summary>
        AddConnection,
        /// <summary>
        /// Denotes a button to add to a string or item listing.
        /// </summary>
        AddExclusion,
        /// <summary>
        /// Denotes a button to add a mailbox file to a list.
        /// </summary>
        AddFiles,
        /// <summary>
        /// Denotes a button to set all days to a monday.
        /// </summary>
        AllAsMonday,
        /// <summary>
        /// Denotes a button to append something onto the end of something else.
        /// </summary>
        Append,
        /// <summary>
        /// Denotes a button to authenticate a selection.
        /// </summary>
        Authenticate,
        /// <summary>
        /// Denotes a button to do an automatic setup.
        /// </summary>
        AutomaticSetup,
        /// <summary>
        /// Denotes a button to trigger an operation when an event occurs.
        /// </summary>
        AutoStart,
        /// <summary>
        /// Denotes a button to clear a selection in a list.
        /// </summary>
        ClearSelection,
        /// <summary>
        /// Denotes a button to clear status messages.
        /// </summary>
        ClearStatusMessages,
        /// <summary>
        /// Denotes a button to clone a job.
        /// </summary>
        Clone,
        /// <summary>
        /// Denotes a button to specify a customized option.
        /// </summary>
        Custom,
        /// <summary>
        /// Denotes a button to deactivate AOI for all pen/color combinations
        /// </summary>
        DeactivateAll,
        /// <summary>
        /// Denotes a button to deselect all items.
        /// </summary>
        DeselectAll,
        /// <summary>
        /// Denotes a button to leave a menu or whatever that is closed when
        /// pressing this button.
        /// </summary>
        Done,
        /// <summary>
        /// Denotes a button to edit an existing connection to a remote host.
        /// </summary>
        EditConnection,
        /// <summary>
        /// Denotes a button to edit the exclusion setings for job classification
        /// </summary>
        EditExclusionList,
        /// <summary>
        /// Denotes a button to edit the feeders tied to a special media source.
        /// </summary>
        EditFeeders,
        /// <summary>
        /// Denotes a button to edit a TCP port set. A TCP port set consists of
        /// alternating binds and signs of TCP ports which are added to or
        /// removed from a service.
        /// </summary>
        EditSet,
        /// <summary>
        /// Denotes a button to edit the user pools.
        /// </summary>
        EditUsers,
        /// <summary>
        /// Denotes a button to confirm and save something.
        /// </summary>
        Enter,
        /// <summary>
        /// Denotes a button to enter a PIN.
        /// </summary>
        EnterPin,
        /// <summary>
        /// Denotes a button to export EMF data.
        /// </summary>
        Export,
        /// <summary>
        /// Denotes a button to hide an area of interest.
        /// </summary>
        HideAoi,
        /// <summary>
        /// Denotes a button to import EMF data.
        /// </summary>
        Import,
        /// <summary>
        /// Denotes a button to import EMF data, overwriting existing entries.
        /// </summary>
        ImportOverwrite,
        /// <summary>
        /// Denotes a button to install something.
        /// </summary>
        Install,
        /// <summary>
        /// Denotes a button to interrupt a job. The printers starts processing
        /// another job immediately and will restart the interrupted job
        /// automatically when the inserted job is finished.
        /// </summary>
        Interrupt,
        /// <summary>
        /// Denotes a button to interrupt another job automatically when
        /// printing a network job.
        /// </summary>
        Interrupted,
        /// <summary>
        /// Denotes a button to interrupt network printing at will.
        /// </summary>
        InterruptNetworkPrinting,
        /// <summary>
        /// Denotes a button to launch something.
        /// </summary>
        Launch,
        /// <summary>
        /// Denotes a button to import from a LDAP address directory.
        /// </summary>
        LDAPImport,
        /// <summary>
        /// Denotes a button to import from a profile library.
        /// </summary>
        LoadProfLib,
        /// <summary>
        /// Denotes a button to select a stored job to be printed.
        /// </summary>
        LoadStoredJob,
        /// <summary>
        /// Denotes a button to recall the configuration of the network mail-
        /// box functionality.
        /// </summary>
        Mailbox,
        /// <summary>
        /// Denotes a button to do a manual setup.
        /// </summary>
        ManualSetup,
        /// <summary>
        /// Denotes a button to create something.
        /// </summary>
        New,
        /// <summary>
        /// Denotes a button to create something.
        /// </summary>
        NewJob,
        /// <summary>
        /// Denotes a button that selects off/off mode.
        /// </summary>
        Normal,
        /// <summary>
        /// Denotes a button to display options.
        /// </summary>
        Options,
        /// <summary>
        /// Denotes a button to pause a job.
        /// </summary>
        PauseJob,
        /// <summary>
        /// Denotes a button to pause a queue.
        /// </summary>
        PauseQueue,
        /// <summary>
        /// Denotes a button to read the user identification card.
        /// </summary>
        ReadCard,
        /// <summary>
        /// Denotes a button to reboot the machine.
        /// </summary>
        Reboot,
        /// <summary>
        /// Denotes a button to reboot the machine performing a cleaning cycle.
        /// </summary>
        RebootAndClean,
        /// <summary>
        /// denotes a button to redo history items.
        /// </summary>
        Redo,
        /// <summary>
        /// Denotes a button to refresh the status information dependently on
        /// the circumstances.
        /// </summary>
        RefreshStatus,
        /// <summary>
        /// Denotes a button to remove mailbox file from a list.
        /// </summary>
        RemoveFiles,
        /// <summary>
        /// Denotes a button to rename a special media source.
        /// </summary>
        Rename,
        /// <summary>
        /// Denotes a button to rescan something.
        /// </summary>
        Rescan,
        /// <summary>
        /// Denotes a button to recall a copy job.
        /// </summary>
        RecallJob,
        /// <summary>
        /// Denotes a button to restore item to default (factory settings) mode.
        /// </summary>
        Restore,
        /// <summary>
        /// Denotes a button to resume a job.
        /// </summary>
        ResumeJob,
        /// <summary>
        /// Denotes a button to recommence network printing after this has been
        /// been set to manual interruption.
        /// </summary>
        ResumeNetworkPrinting,
        /// <summary>
        /// Denotes a button to resume a queue.
        /// </summary>
        ResumeQueue,
        /// <summary>
        /// Denotes a button to save the selected pool configuration to a file.
        /// </summary>
        SaveActivated,
        /// <summary>
        /// Denotes a button to select all items.
        /// </summary>
        SelectAll,
        /// <summary>
        /// Denotes a button to select a font.
        /// </summary>
        SelectFont,
        /// <summary>
        /// Denotes a button to activate secure printing mode.
        /// </summary>
        SecurePrinting,
        /// <summary>
        /// Denotes a button to show an area of interest.
        /// </summary>
        ShowAoi,
        /// <summary>
        /// Denotes a button to show the history of something.
        /// </summary>
        ShowHistory,
        /// <summary>
        /// Denotes a button to show the queue of something.
        /// </summary>
        ShowQueue,
        /// <summary>
        /// Denotes a button that selects power save or sleep mode.
        /// </summary>
        Slow,
        /// <summary>
        /// Denotes a button to switch the interface mode.
        /// </summary>
        Switch,
        /// <summary>
        /// Denotes a button to turn all pens off/on.
        /// </summary>
        Template,
        /// <summary>
        /// Denotes a button to recall a job template.
        /// </summary>
        [Obsolete]
        TemplateRecall,
        /// <summary>
        /// Denotes a button to save a scan job as template.
        /// </summary>
        [Obsolete]
        TemplateSave,
        /// <summary>
        /// Denotes a button to move an item to the top of a given list.
        /// </summary>
        ToTop,
        /// <summary>
        /// Denotes a button to turn on/off trim sheet streaming.
        /// </summary>
        TrimSheet,
        /// <summary>
        /// Denotes a button to undo history items.
        /// </summary>
        Undo,
        /// <summary>
        /// Denotes a button to update something.
        /// </summary>
        Update,
        /// <summary>
        /// Denotes a button to validate a setting.
        /// </summary>
        Validate,
        /// <summary>
        /// Denotes a button to view the queue of an ESP client.
        /// </summary>
        Viewer,
        /// <summary>
        /// Denotes a button to remove all files of the given mail box.
        /// </summary>
        EmptyMailbox,
        /// <summary>
        /// Denotes a button to transfer all files of the given mail box.
        /// </summary>
        TransferMailbox,
        /// <summary>
        /// Denotes a button to add a file from another mail box.
        /// </summary>
        AddFromMailbox,
        /// <summary>
        /// Denotes a button to connect with a remote mail box.
        /// </summary>
        ConnectToMailbox,
        /// <summary>
        /// Denotes a button to enable auto focus functionality.
        /// </summary>
        AutoFocus,
        /// <summary>
        /// Denotes a button to enable concurrent print feature.
        /// </summary>
        ConcurrentPrint,
        /// <summary>
        /// Denotes a button to generate a unique name.
        /// </summary>
        GenerateUniqueName,
        /// <summary>
        /// Denotes a button to transfer all files of the given mail box. Used
        /// where speed is an issue.
        /// </summary>
        TransferMailboxShort,
        /// <summary>
        /// Denotes a button to remove all files of the given mail box. Used
        /// where speed is an issue.
        /// </summary>
        EmptyMailboxShort,
        /// <summary>
        /// Denotes a button to connect with a remote mail box. Used where speed
        /// is an issue.
        /// </summary>
        ConnectToMailboxShort,
        /// <summary>
        /// Denotes a button to cancel connecting to a remote mail box. Used
        /// where speed is an issue.
        /// </summary>
        CancelConnectToMailboxShort,
        /// <summary>
        /// Denotes a button to browse the network.
        /// </summary>
        Browse,
        /// <summary>
        /// Denotes a button to make a pool publicly available.
        /// </summary>
        MakePublic,
        /// <summary>
        /// Denotes a button to make a pool non-publicly available.
        /// </summary>
        MakePrivate,
        /// <summary>
        /// Denotes a button to print current view.
        /// </summary>
        PrintAll,
        /// <summary>
        /// Denotes a button to open the target file of a pool.
        /// </summary>
        OpenTargetFile,
        /// <summary>
        /// Denotes a button to start the wizard that determines the machine's rho and delta settings
        /// </summary>
        StartCalibrationWizard,
        /// <summary>
        /// Denotes a button to test something.
        /// </summary>
        Test,
        /// <summary>
        /// Denotes a button send an email.
        /// </summary>
        SendNow,
    }


    /// <summary>
    /// Licensed UI tiles.
    /// </summary>
    public enum SelvoMexTile :
        int
    {
        /// <summary>
        /// Denotes an unknown or non-licensed label.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Denotes the copy job settings in home menu.
        /// </summary>
        Copy,
        /// <summary>
        /// Denotes the help topics in home menu.
        /// </summary>
        Guides,
        /// <summary>
        /// Denotes the job information.
        /// </summary>
        JobInfo,
        /// <summary>
        /// Denotes the user identification in home menu.
        /// </summary>
        LogIn,
        /// <summary>
        /// Denotes the print job settings in home menu.
        /// </summary>
        Print,
        /// <summary>
        /// Denotes the scan job settings in home menu.
        /// </summary>
        Scan,
        /// <summary>
        /// Denotes the toner level in home menu.
        /// </summary>
        Toner,
        /// <summary>
        /// Denotes the media status in home menu.
        /// </summary>
        Location,
        /// <summary>
        /// Denotes a pool of folding presets.
        /// </summary>
        FoldingPresets,
        /// <summary>
        /// Denotes a pool of HPGL presets.
        /// </summary>
        HpglPresets,
        /// <summary>
        /// Denotes a pool of job notifications.
        /// </summary>
        JobNotification,
        /// <summary>
        /// Denotes a pool of machine notifications.
        /// </summary>
        MachineNotification,
        /// <summary>
        /// Denotes the media manager in home menu.
        /// </summary>
        MediaManager,
        /// <summary>
        /// Denotes a pool of metered notification templates.
        /// </summary>
        MeteredNotification,
        /// <summary>
        /// Denotes a pool of page sizes, often used as template source.
        /// </summary>
        PageSizes,
        /// <summary>
        /// Denotes a pool of print quality presets.
        /// </summary>
        PrintQualityPresets,
        /// <summary>
        /// Denotes a pool of PS presets.
        /// </summary>
        PsPresets,
        /// <summary>
        /// Denotes a pool of scaling presets.
        /// </summary>
        ScalingPresets,
        /// <summary>
        /// Denotes a pool of scan quality presets.
        /// </summary>
        ScanQualityPresets,
        /// <summary>
        /// Denotes a pool of stamp presets.
        /// </summary>
        StampPresets,
        /// <summary>
        /// Denotes a pool of file format and output presets.
        /// </summary>
        FileFormatOutputPresets,
        /// <summary>
        /// Denotes a tab to specify the importance of a job's accounting data.
        /// </summary>
        Accounting,
        /// <summary>
        /// Denotes a tab to specify collation of output and folding.
        /// </summary>
        Collate,
        /// <summary>
        /// Denotes a tile to specify the number of copies.
        /// </summary>
        CopyCount,
        /// <summary>
        /// Denotes a tab to specify cut mode scanner settings.
        /// </summary>
        CutMode,
        /// <summary>
        /// Denotes a tile to specify a picture skew correction mode.
        /// </summary>
        Deskew,
        /// <summary>
        /// Denotes a tab to specify application of finishing modes.
        /// </summary>
        Finishing,
        /// <summary>
        /// Denotes a tile to specify an image's format.
        /// </summary>
        Format,
        /// <summary>
        /// Denotes a tile to specify an image's brightness, contrast, etc.
        /// </summary>
        ImageQuality,
        /// <summary>
        /// Denotes a tile to specify color/mono inverting.
        /// </summary>
        Invert,
        /// <summary>
        /// Denotes a tile to specify the size of the margins around the image.
        /// </summary>
        Margins,
        /// <summary>
        /// Denotes a tab to specify the media to be used.
        /// </summary>
        Media,
        /// <summary>
        /// Denotes a tile to specify horizontal image mirroring.
        /// </summary>
        Mirror,
        /// <summary>
        /// Denotes a tile to specify scanning for copying or scanning for
        /// raster to vector conversion.
        /// </summary>
        OriginalType,
        /// <summary>
        /// Denotes a tile to specify printing for copying or printing in
        /// general.
        /// </summary>
        PrintQuality,
        /// <summary>
        /// Denotes a tile to save the output of copying or scanning to a
        /// file.
        /// </summary>
        SaveFile,
        /// <summary>
        /// Denotes a tab to specify stamping settings.
        /// </summary>
        Stamp,
        /// <summary>
        /// Denotes a tile to specify an image's zoom ratio.
        /// </summary>
        Zoom,
        /// <summary>
        /// Denotes a tile to specify color separation, color to greyscale or
        /// color to monochrome transformation, etc.
        /// </summary>
        ColorAdjustment,
        /// <summary>
        /// Denotes a tile to specify format on scanning.
        /// </summary>
        FileType,
        /// <summary>
        /// Denotes a tile to specify an image's rotation.
        /// </summary>
        Rotation,
        /// <summary>
        /// Denotes a tile to specify the number of prints.
        /// </summary>
        PrintCount,
        /// <summary>
        /// Denotes a tile to specify the size of the original.
        /// </summary>
        OriginalSize,
        /// <summary>
        /// Denotes a tile to specify the resolution of the scanner's raster
        /// output format.
        /// </summary>
        ScanResolution,
        /// <summary>
        /// Denotes a tile to specify the number of copies per set.
        /// </summary>
        CopyLevels,
        /// <summary>
        /// Denotes a tab to specify the machine's clock properties.
        /// </summary>
        DateTime,
        /// <summary>
        /// Denotes a tab to specify DNS setup.
        /// </summary>
        DnsServer,
        /// <summary>
        /// Denotes a tile to set up a restoration of the factory settings.
        /// </summary>
        FactoryRestore,
        /// <summary>
        /// Denotes a tile to select finished folds.
        /// </summary>
        Folding,
        /// <summary>
        /// Denotes a tile to select picktickets for the stacker.
        /// </summary>
        Stacker,
        /// <summary>
        /// Denotes a tile to specify IPv4 guest printer settings.
        /// </summary>
        GuestPrinter,
        /// <summary>
        /// Denotes a tab to specify IPv4 network settings.
        /// </summary>
        IPv4Setup,
        /// <summary>
        /// Denotes a tab to specify IPv6 network settings.
        /// </summary>
        IPv6Setup,
        /// <summary>
        /// Denotes a tile to update between options of the EssentialPack.
        /// </summary>
        KeyCode,
        /// <summary>
        /// Denotes a tab to specify the KTA service.
        /// </summary>
        KTAService,
        /// <summary>
        /// Denotes a tile to specify the display language.
        /// </summary>
        Language,
        /// <summary>
        /// Denotes a tile to specify the indent of the media source.
        /// </summary>
        MediaShift,
        /// <summary>
        /// Denotes a tile to specify the media scale.
        /// </summary>
        MediaZoom,
        /// <summary>
        /// Denotes a tile to specify the configuration of the network mailbox functionality.
        /// </summary>
        MailboxSetup,
        /// <summary>
        /// Denotes a tile to specify the number of prints per set.
        /// </summary>
        PrintLevels,
        /// <summary>
        /// Denotes a tab to specify the machine's network name and holidays.
        /// </summary>
        PrinterName,
        /// <summary>
        /// Denotes a tile to specify a reboot of the K12 Scanners.
        /// </summary>
        RebootK12,
        /// <summary>
        /// Denotes a tile to specify the scanner speed, and thus image quality.
        /// </summary>
        ScannerSpeed,
        /// <summary>
        /// Denotes a tab to specify job start criteria.
        /// </summary>
        StartButton,
        /// <summary>
        /// Denotes a tile to supply toners.
        /// </summary>
        TonerSupply,
        /// <summary>
        /// Denotes a tile to replace toners.
        /// </summary>
        TonerSetup,
        /// <summary>
        /// Denotes a tile to recover a nearly empty toner.
        /// </summary>
        TonerRecovery,
        /// <summary>
        /// Denotes a tab to offset vertical joints to avoid vertical banding.
        /// </summary>
        HeadJointAdjust,
        /// <summary>
        /// Denotes a tab to specify options of the KTAScan's AFAS function.
        /// </summary>
        AutoFocusAdjust,
        /// <summary>
        /// Denotes a tile to specify a service command.
        /// </summary>
        SpecialCommand,
        /// <summary>
        /// Denotes a tile to specify special printing and scanning modes.
        /// </summary>
        SpecialMode,
        /// <summary>
        /// Denotes a tile to setup the monochrome force density adjustment
        /// mode.
        /// </summary>
        DensityAdjustmentMode,
        /// <summary>
        /// Denotes a tile to configure the way accounting logs are uploaded.
        /// </summary>
        AccountingLogUpload,
        /// <summary>
        /// Denotes a tile to configure the way system service logs are
        /// uploaded.
        /// </summary>
        SystemLogUpload,
        /// <summary>
        /// Denotes a tile to colorize black monochrome output.
        /// </summary>
        MonochromeColorant,
        /// <summary>
        /// Denotes a tile to setup the neutral white balancing options.
        /// </summary>
        WhiteBalance,
        /// <summary>
        /// Denotes a tab to specify WINS setup.
        /// </summary>
        WinsSetup,
        /// <summary>
        /// Denotes a tile to recall any number of settings from a file.
        /// </summary>
        PresetRecall,
        /// <summary>
        /// Denotes a tile to save any number of settings to a file.
        /// </summary>
        PresetSave,
        /// <summary>
        /// Denotes a tab to specify job defaults, qualities, densities,
        /// contrasts, styles.
        /// </summary>
        JobDefaults,
        /// <summary>
        /// Denotes the scan templates in home menu.
        /// </summary>
        Templates,
        /// <summary>
        /// Denotes a tab to setup folding.
        /// </summary>
        FoldingSetup,
        /// <summary>
        /// Denotes a tab to setup stacker.
        /// </summary>
        StackerSetup,
        /// <summary>
        /// Denotes a tile to suppress media counter mismatch messages.
        /// </summary>
        CounterMismatch,
        /// <summary>
        /// Denotes a tile to configure power save settings.
        /// </summary>
        PowerSaving,
        /// <summary>
        /// Denotes a tile to upload a software update to the machine.
        /// </summary>
        UploadUpdate,
        /// <summary>
        /// Denotes a tile to specify the JPEG compression quality.
        /// </summary>
        [Obsolete]
        JpegQuality,
        /// <summary>
        /// Denotes a tab to specify scanner selection for concurrency.
        /// </summary>
        ScannerSelection,
        /// <summary>
        /// Denotes the configuration tab in setup menu.
        /// </summary>
        Configuration,
        /// <summary>
        /// Denotes the print information tab in setup menu.
        /// </summary>
        PrintInformation,
        /// <summary>
        /// Denotes the service tab in setup menu.
        /// </summary>
        Service,
        /// <summary>
        /// Denotes the system information tab in setup menu.
        /// </summary>
        SystemInformation,
        /// <summary>
        /// Denotes a tile to specify the size of the current view.
        /// </summary>
        PageSize,
        /// <summary>
        /// Denotes a tile to specify the length of the current view.
        /// </summary>
        SelectLength,
        /// <summary>
        /// Denotes a tile to specify the width of the current view.
        /// </summary>
        SelectWidth,
        /// <summary>
        /// Denotes a tile to enter the width of the current view.
        /// </summary>
        EnterWidth,
        /// <summary>
        /// Denotes a tile to enter the length of the current view.
        /// </summary>
        EnterLength,
        /// <summary>
        /// Denotes a tile to specify alignment of the image.
        /// </summary>
        Alignment,
        /// <summary>
        /// Denotes a tile to specify brightness adjustment for the current view.
        /// </summary>
        Brightness,
        /// <summary>
        /// Denotes a tile to specify collation of output.
        /// </summary>
        Collation,
        /// <summary>
        /// Denotes a tile to specify the number of copies for the current view.
        /// </summary>
        Copies,
        /// <summary>
        /// Denotes a tile to specify scale of the image.
        /// </summary>
        ImageScale,
        /// <summary>
        /// Denotes a tile to specify the orientation of the image.
        /// </summary>
        Orientation,
        /// <summary>
        /// Denotes a tile to specify scale of the paper.
        /// </summary>
        PaperScale,
        /// <summary>
        /// Denotes a tile to specify pen colors.
        /// </summary>
        PensGL,
        /// <summary>
        /// Denotes a tile to specify pen colors.
        /// </summary>
        PensPS,
        /// <summary>
        /// Denotes the status of the printer.
        /// </summary>
        PrinterStatus,
        /// <summary>
        /// Denotes a tile to specify the quality of the image.
        /// </summary>
        Quality,
        /// <summary>
        /// Denotes a tile to remove the borders of the image.
        /// </summary>
        RemoveBorders,
        /// <summary>
        /// Denotes a tile to specify if secure printing is activated.
        /// </summary>
        SecurePrint,
        /// <summary>
        /// Denotes a tile to specify the output device for the current view.
        /// </summary>
        SendTo,
        /// <summary>
        /// Denotes a tile to select the media source for the current view.
        /// </summary>
        Source,
        /// <summary>
        /// Denotes a tile to center or trim the image.
        /// </summary>
        TrimAtImage,
        /// <summary>
        /// Denotes a tile to adjust the feeder offset.
        /// </summary>
        Feeder,
    }

    /// <summary>
    /// Licensed UI notifications.
    /// </summary>
    public enum SelvoMexNotification :
        int
    {
        /// <summary>
        /// The job notification's subject.
        /// </summary>
        JobSubject,
        /// <summary>
        /// The job notification's first body line.
        /// </summary>
        JobBodyLine1,
        /// <summary>
        /// The machine notification's subject.
        /// </summary>
        MachineSubject,
        /// <summary>
        /// The machine notification's first body line.
        /// </summary>
        MachineBodyLine1,
        /// <summary>
        /// The machine notification's second body line.
        /// </summary>
        MachineBodyLine2,
        /// <summary>
        /// The machine notification's third body line.
        /// </summary>
        MachineBodyLine3,
        /// <summary>
        /// The metered notification's subject.
        /// </summary>
        MeterSubject,
        /// <summary>
        /// The metered notification's first body line.
        /// </summary>
        MeterBodyLine1,
        /// <summary>
        /// The metered notification's second body line.
        /// </summary>
        MeterBodyLine2,
        /// <summary>
        /// The metered notification's third body line.
        /// </summary>
        MeterBodyLine3,
        /// <summary>
        /// The metered notification's fourth body line.
        /// </summary>
        MeterBodyLine4,
        /// <summary>
        /// The metered notification's fifth body line.
        /// </summary>
        MeterBodyLine5,
    }

    /// <summary>
    /// Specifies a purpose the licensed strings are used for.
    /// </summary>
    public enum SelvoMexPurpose :
        int
    {
        /// <summary>
        /// Denotes a meassage.
        /// </summary>
        Content = 0,
        /// <summary>
        /// Denotes a name.
        /// </summary>
        Name,
        /// <summary>
        /// Denotes a label.
        /// </summary>
        Label,
        /// <summary>
        /// Denotes a header.
        /// </summary>
        Header,
        /// <summary>
        /// Denotes a tooltip.
        /// </summary>
        Tooltip,
        /// <summary>
        /// Denotes a watermark.
        /// </summary>
        Watermark,
        /// <summary>
        /// Denotes a format signature.
        /// </summary>
        Format,
    }

    /// <summary>
    /// Defines tracing levels.
    /// </summary>
    public enum SelvoMexTracingLevel :
        int
    {
        /// <summary>
        /// debug level.
        /// </summary>
        Debug = 0,
        /// <summary>
        /// Exception level.
        /// </summary>
        Exception,
        /// <summary>
        /// error level.
        /// </summary>
        Error,
        /// <summary>
        /// Warning level.
        /// </summary>
        Warning,
        /// <summary>
        /// Info level.
        /// </summary>
        Info,
        /// <summary>
        /// The developer level.
        /// </summary>
        Dev,
    }

}
