/*
 * Typed configuration elements for named rules, each carrying optional text fragments and action
 * flags, plus a keyed collection that holds them. Every RuleSection property reads and writes the
 * ConfigurationElement property bag under its attribute name. The collection builds a RuleSection
 * for each entry it reads, keys entries by Name, and offers access by position or by name.
 */
using System.Configuration;

namespace Mimerex.Hd.MailboxReader 
{
    /// <summary>
    /// One rule entry, with no logic of its own. The three bool flags default to false when their
    /// attribute is absent. The string attributes are all optional apart from Name.
    /// </summary>
    public class RuleSection : ConfigurationSection 
    {
        /// <summary>
        /// Name is the collection key, returned by GetElementKey. Lookup by name, Remove(string)
        /// and GetKey all go through it, so it must be unique across the rules.
        /// </summary>
        [ConfigurationProperty("Name", IsKey = true, IsRequired = true)]
        public string Name {
            get { return (string)base["Name"]; }
            set { base["Name"] = value; }
        }

        [ConfigurationProperty("SubjectFragment", IsRequired = false)]
        public string SubjectFragment {
            get { return (string)base["SubjectFragment"]; }
            set { base["SubjectFragment"] = value; }
        }

        [ConfigurationProperty("BodyFragment", IsRequired = false)]
        public string BodyFragment {
            get { return (string)base["BodyFragment"]; }
            set { base["BodyFragment"] = value; }
        }

        [ConfigurationProperty("FromFragment", IsRequired = false)]
        public string FromFragment {
            get { return (string)base["FromFragment"]; }
            set { base["FromFragment"] = value; }
        }

        [ConfigurationProperty("ToFragment", IsRequired = false)]
        public string ToFragment {
            get { return (string)base["ToFragment"]; }
            set { base["ToFragment"] = value; }
        }

        [ConfigurationProperty("SendMessage", DefaultValue = false, IsRequired = false)]
        public bool SendMessage {
            get { return (bool)base["SendMessage"]; }
            set { base["SendMessage"] = value; }
        }

        [ConfigurationProperty("SendMessageTo", IsRequired = false)]
        public string SendMessageTo {
            get { return (string)base["SendMessageTo"]; }
            set { base["SendMessageTo"] = value; }
        }

        [ConfigurationProperty("SendMessageSubject", IsRequired = false)]
        public string SendMessageSubject {
            get { return (string)base["SendMessageSubject"]; }
            set { base["SendMessageSubject"] = value; }
        }

        [ConfigurationProperty("SendMessageBody", IsRequired = false)]
        public string SendMessageBody {
            get { return (string)base["SendMessageBody"]; }
            set { base["SendMessageBody"] = value; }
        }

        [ConfigurationProperty("CloseHdTicket", DefaultValue = false, IsRequired = false)]
        public bool CloseHdTicket {
            get { return (bool)base["CloseHdTicket"]; }
            set { base["CloseHdTicket"] = value; }
        }

        [ConfigurationProperty("ChangeSection", DefaultValue = false, IsRequired = false)]
        public bool ChangeSection {
            get { return (bool)base["ChangeSection"]; }
            set { base["ChangeSection"] = value; }
        }

        /// <summary>
        /// ChangeSectionFullName and ChangeSectionId are read independently of the ChangeSection
        /// flag; nothing here requires either of them to be set when that flag is true.
        /// </summary>
        [ConfigurationProperty("ChangeSectionFullName", IsRequired = false)]
        public string ChangeSectionFullName {
            get { return (string)base["ChangeSectionFullName"]; }
            set { base["ChangeSectionFullName"] = value; }
        }

        [ConfigurationProperty("ChangeSectionId", IsRequired = false)]
        public int? ChangeSectionId {
            get { return (int?)base["ChangeSectionId"]; }
            set { base["ChangeSectionId"] = value; }
        }

        [ConfigurationProperty("RemoveHdTicket", DefaultValue = false, IsRequired = false)]
        public bool RemoveHdTicket {
            get { return (bool)base["RemoveHdTicket"]; }
            set { base["RemoveHdTicket"] = value; }
        }
    }

    /// <summary>
    /// AddRemoveClearMap lets a configuration file list rules with add, remove and clear entries.
    /// Entries are keyed by Name through GetElementKey.
    /// </summary>
    [ConfigurationCollection(typeof(RuleSection), CollectionType = ConfigurationElementCollectionType.AddRemoveClearMap)]
    public class RulesSection : ConfigurationElementCollection
    {
        /// <summary>
        /// Allows access to a rule by integer index.
        /// </summary>
        /// <param name="index">The index of the rule to access.</param>
        /// <value>A <see cref="RuleSection"/> object within the collection.</value>
        public RuleSection this[int index]
        {
            get { return (RuleSection)BaseGet(index); }
        }

        /// <summary>
        /// Allows access to a rule by string name.
        /// </summary>
        /// <param name="name">The name of the rule to access.</param>
        /// <value>A <see cref="RuleSection"/> object within the collection.</value>
        public new RuleSection this[string name]
        {
            get { return (RuleSection)BaseGet(name); }
        }

        /// <summary>
        /// Index is a position in the current list. For example, with Count 3, index 3 appends
        /// through the single-argument BaseAdd, while index 1 inserts before the rule now second,
        /// shifting it and the later rules up by one.
        /// </summary>
        public void Add(int index, RuleSection element)
        {
            // Mono refuses an insert at index 0 (it takes it as above inherited elements), so an
            // add at the end appends, as GetRules does for every rule.
            if (index == Count)
                BaseAdd(element);
            else
                BaseAdd(index, element);
        }

        public void Remove(string name)
        {
            BaseRemove(name);
        }

        /// <summary>
        /// Removal goes by the element's Name, so the rule removed is whichever entry holds that
        /// key, whether or not it is the same instance as the argument.
        /// </summary>
        public void Remove(RuleSection element)
        {
            BaseRemove(GetElementKey(element));
        }

        public void Clear()
        {
            BaseClear();
        }

        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }

        /// <summary>
        /// Returns the Name of the rule at that position, since the key is the Name.
        /// </summary>
        public string GetKey(int index)
        {
            return (string)BaseGetKey(index);
        }

        /// <summary>
        /// The configuration system calls this for each rule entry it reads, then fills the new
        /// RuleSection from that entry's attributes.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new RuleSection();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((RuleSection)element).Name;
        }
    }
}
