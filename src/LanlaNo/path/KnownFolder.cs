namespace LanlaNo.path
{
    /// <summary>
    /// Members carry no explicit values, so they number from 0 in declaration order; inserting or
    /// reordering one shifts every later value and changes any number already stored. Each summary
    /// lists the display name, the scope and the folder name.
    /// </summary>
    public enum KnownFolder
    {
        /// <summary>
        /// Address Book  
        /// User  
        /// Contacts
        /// </summary>
        Contacts,

        /// <summary>
        /// Desktop  
        /// All Users  
        /// Desktop
        /// </summary>
        Desktop,

        /// <summary>
        /// Documents library  
        /// User  
        /// Documents
        /// </summary>
        Documents,

        /// <summary>
        /// Downloads  
        /// User  
        /// Downloads
        /// </summary>
        Downloads,

        /// <summary>
        /// Favorites  
        /// User  
        /// Favorites
        /// </summary>
        Favorites,

        /// <summary>
        /// Links 
        /// User  
        ///Links
        /// </summary>
        Links,

        /// <summary>
        /// Music library
        /// User  
        /// Music
        /// </summary>
        Music,

        /// <summary>
        /// Pictures library
        /// User  
        /// Pictures
        /// </summary>
        Pictures,

        /// <summary>
        /// Saved Games
        /// User  
        /// SavedGames
        /// </summary>
        SavedGames,

        /// <summary>
        /// Saved Searches
        /// User  
        /// SavedSearches
        /// </summary>
        SavedSearches,

        /// <summary>
        /// Videos library  
        /// User  
        /// Videos
        /// </summary>
        Videos
    }
}
