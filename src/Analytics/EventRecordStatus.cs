namespace Analytics {

    #region Enums

    public enum EventRecordStatus
    {
        /// <summary>
        /// Pinned to 0, so an unset status reads as Failed. The rest follow in order: Recorded = 1
        /// through LoggingDelayed = 5.
        /// </summary>
        Failed = 0,

        /// <summary>
        /// Event was recorded.
        /// </summary>
        Recorded,

        UniqueCountExceeded,

        ParamsCountExceeded,

        LogCountExceeded,

        LoggingDelayed
    }

    public enum LogLevel
    {
        /// <summary>
        /// Disables any debug output.
        /// </summary>
        None = 0,

        /// <summary>
        /// Values rise with verbosity: None = 0, CriticalOnly = 1, Debug = 2, All = 3. Levels can
        /// therefore be compared numerically.
        /// </summary>
        CriticalOnly,

        Debug,

        All
    }

    public enum UserGender
    {
        None = 0,
        /// <summary>
        /// Male gender of user.
        /// </summary>
        Male,
        /// <summary>
        /// Female gender of user.
        /// </summary>
        Female
    }
    #endregion
}
