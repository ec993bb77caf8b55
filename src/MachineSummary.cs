/// <summary>
/// Holds descriptive data for one machine: uid, revision, name, author, description, cost, level,
/// thumbnail, category, tags, version, creator and a published flag. The constructor assigns every
/// field through its setter, in declaration order, with no checks, so null strings stay null. Uid,
/// revision, name, author, description, cost and level have private setters and are fixed after
/// construction. Thumbnail, category, tags, version, creator and the published flag have public
/// setters, so callers can change them later. Each getter returns the stored value unchanged.
/// </summary>
internal sealed class MachineSummary {
  uint _uid;
  uint _revision;
  string _name;
  string _author;
  string _description;
  uint _cost;
  uint _level;
  string _thumbnail;
  string _category;
  string _tags;
  string _version;
  string _creator;
  bool _published;

  public MachineSummary(uint aUid, uint aRevision, string aName, string aAuthor, string aDescription, uint aCost, uint aLevel, string aThumbnail, string aCategory, string aTags, string aVersion, string aCreator, bool aPublished) {
    SetUid(aUid);
    SetRevision(aRevision);
    SetName(aName);
    SetAuthor(aAuthor);
    SetDescription(aDescription);
    SetCost(aCost);
    SetLevel(aLevel);
    SetThumbnail(aThumbnail);
    SetCategory(aCategory);
    SetTags(aTags);
    SetVersion(aVersion);
    SetCreator(aCreator);
    SetPublished(aPublished);
  }

  void SetUid(uint aUid) {
    _uid = aUid;
  }

  public uint GetUid() {
    return _uid;
  }

  void SetRevision(uint aRevision) {
    _revision = aRevision;
  }

  public uint GetRevision() {
    return _revision;
  }

  void SetName(string aName) {
    _name = aName;
  }

  public string GetName() {
    return _name;
  }

  void SetAuthor(string aAuthor) {
    _author = aAuthor;
  }

  public string GetAuthor() {
    return _author;
  }

  void SetDescription(string aDescription) {
    _description = aDescription;
  }

  public string GetDescription() {
    return _description;
  }

  void SetCost(uint aCost) {
    _cost = aCost;
  }

  public uint GetCost() {
    return _cost;
  }

  void SetLevel(uint aLevel) {
    _level = aLevel;
  }

  public uint GetLevel() {
    return _level;
  }

  /// <summary>
  /// From here on the setters are public, unlike the ones above.
  /// </summary>
  public void SetThumbnail(string aThumbnail) {
    _thumbnail = aThumbnail;
  }

  public string GetThumbnail() {
    return _thumbnail;
  }

  public void SetCategory(string aCategory) {
    _category = aCategory;
  }

  public string GetCategory() {
    return _category;
  }

  public void SetTags(string aTags) {
    _tags = aTags;
  }

  public string GetTags() {
    return _tags;
  }

  public void SetVersion(string aVersion) {
    _version = aVersion;
  }

  public string GetVersion() {
    return _version;
  }

  public void SetCreator(string aCreator) {
    _creator = aCreator;
  }

  public string GetCreator() {
    return _creator;
  }

  public void SetPublished(bool aPublished) {
    _published = aPublished;
  }

  public bool IsPublished() {
    return _published;
  }
}
