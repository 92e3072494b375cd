/*
 * Describes an XML script, rooted at a Script element, whose commands fetch audit data from a
 * remote host agent. Each nested command type sets its URL format in its constructor or in
 * BeforeExecute, then calls the base BeforeExecute, so query parameters are in place before the
 * base step runs. Audit turns its Parameters into a query string after the URL's trailing '?'.
 * DownloadQueue reuses that path by adding cmd and queue parameters, while QueueFiles and
 * ClearQueue build their own queries for the w32fileagent endpoint.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Serialization;

namespace MibeNo.Foundation 
{
  [XmlRoot("Script")]
  public class CustomScript
  {
    public CustomScript() { }
    
    private string uid;
    [XmlAttribute("uid")]
    public string EntityId
    {
      get { return this.uid; }
      set { this.uid = value; }
    }

    private string name;
    [XmlAttribute("name")]
    public string Name
    {
      get { return this.name; }
      set { this.name = value; }
    }

    private string displayName;
    [XmlAttribute("displayName")]
    public string DisplayName
    {
      get { return this.displayName; }
      set { this.displayName = value; }
    }

    private Command[] commands;
    public Command []Commands
    {
      get { return this.commands; }
      set { this.commands = value; }
    }

    /// <summary>
    /// Name/value pair serialized as XML attributes; Audit writes it into the query string as
    /// "name=value".
    /// </summary>
    public class Parameter
    {
      private string name;
      [XmlAttribute("name")]
      public string Name
      {
        get { return this.name;}
        set { this.name = value; }
      }

      private string value;
      [XmlAttribute("value")]
      public string Value
      {
        get { return this.value;}
        set { this.value = value; }
      }

      public Parameter() { }
      public Parameter(string name, string value)
      {
        this.name = name;
        this.value = value;
      }
    }
    
    /// <summary>
    /// Typed wrapper over CollectionBase.List. Insertion order is the order in which parameters
    /// appear in the query. Contains and IndexOf compare by reference, because Parameter does not
    /// override Equals.
    /// </summary>
    public class ParameterCollection : CollectionBase
    {
      public Parameter this[int index]
      {
        get { return ((Parameter)List[index]); }
        set { List[index] = value; }
      }

      public bool Contains(Parameter value)
      {
        return List.Contains(value);
      }

      public void Add(Parameter value)
      {
        List.Add(value);
      }

      public void Remove(Parameter value)
      {
        List.Remove(value);
      }
    
      public void Insert(int index, Parameter value)
      {
        List.Insert(index, value);
      }

      public void CopyTo(Array array, int index)
      {
        List.CopyTo(array, index);
      }

      public int IndexOf(Parameter value)
      {
        return List.IndexOf(value);
      }

      public object SyncRoot 
      {
        get { return List.SyncRoot; }
      }
    }
    /// <summary>
    /// Downloads an auditor's XML output and stores it together with a hash file; the auditor name
    /// fills the {auditor} placeholder in all three formats.
    /// </summary>
    public class Audit : WebClientDownloadAndHashFileCommand
    {
      /// <summary>
      /// Instance field initializers run before this body, so the Default* values are already
      /// assigned here.
      /// </summary>
      public Audit()
      {
        UrlFormat = DefaultUrlFormat;
        LocalFormat = DefaultLocalFormat;
        LocalHashFormat= DefaultLocalHashFormat;
      }

      /// <summary>
      /// Ends in '?' so BeforeExecute can append "name=value" pairs directly. For example, auditor
      /// "sys" with parameters a=1 and b=2 gives ".../sys.xml{compression}?a=1&amp;b=2".
      /// </summary>
      public readonly string DefaultUrlFormat = 
        "{scheme}://{host}:{port}/{auditor}.xml{compression}?";

      public readonly string DefaultLocalFormat = "{hostauditpath}{auditor}.xml{compression}";

      /// <summary>
      /// The local path plus a '.{hashmethod}' suffix, so the hash file sits beside the downloaded
      /// file.
      /// </summary>
      public readonly string DefaultLocalHashFormat = "{hostauditpath}{auditor}.xml{compression}.{hashmethod}";

      private ParameterCollection parameters;
      public ParameterCollection Parameters
      {
        get { return this.parameters; }
        set { this.parameters = value; }
      }
      
      private string auditor;
      [XmlAttribute("auditor")]
      public string Auditor
      {
        get { return this.auditor; }
        set { this.auditor = value; }
      }

      protected override void BeforeExecute()
      {
        // Stored in Variables under the same name as the {auditor} placeholder used in the
        // formats.
        Variables["auditor"] = Auditor;
        if (Parameters != null)
        {
          StringCollection parms = new StringCollection();
          
          foreach(Parameter parameter in Parameters)
          {
            // A null Value formats as an empty string, which gives "name=".
            parms.Add(String.Format("{0}={1}", parameter.Name, parameter.Value));
          }
          
          // Running the same instance twice does not repeat the parameters.
          AppendToUrlFormat(CollectionUtils.Join(parms, "&"));
        }

        base.BeforeExecute();
      }
    }

    /// <summary>
    /// Asks the agent's w32fileagent endpoint to add files to a queue; each non-null option becomes
    /// a query parameter after "cmd=add".
    /// </summary>
    public class QueueFiles : WebClientGetCommand
    {
      public readonly string DefaultUrlFormat = "{scheme}://{host}:{port}/w32fileagent.xml{compression}?";

      public QueueFiles()
      {
        UrlFormat = DefaultUrlFormat;
      }

      /// <summary>
      /// An alternative to Pattern, used only while Pattern is null, with the entries joined by
      /// '|'.
      /// </summary>
      private string []patterns;
      public string []Patterns
      {
        get { return this.patterns; }
        set { this.patterns = value; }
      }

      private string match;
      public string Match
      {
        get { return this.match; }
        set { this.match = value; }
      }


      private string queueName;
      [XmlAttribute("queue")]
      public string QueueName
      {
        get { return this.queueName; }
        set { this.queueName = value; }
      }

      private string recurse;
      [XmlAttribute("recurse")]
      public string Recurse
      {
        get { return this.recurse; }
        set { this.recurse = value; }
      }

      private string stream;
      [XmlAttribute("stream")]
      public string Stream
      {
        get { return this.stream; }
        set { this.stream = value; }
      }

      private string path;
      [XmlAttribute("path")]
      public string Path
      {
        get { return this.path; }
        set { this.path = value; }
      }

      private string pattern;
      [XmlAttribute("pattern")]
      public string Pattern
      {
        get { return this.pattern; }
        set { this.pattern = value; }
      }

      protected override void BeforeExecute()
      {
        // For example, {"*.log","*.txt"} becomes "*.log|*.txt". Once joined, Pattern stays set, so
        // later changes to Patterns are not picked up on a rerun.
        if (Pattern == null && Patterns != null)
        {
          Pattern = CollectionUtils.Join(Patterns, "|");
        }

        // Wildcards belong in Pattern; a '*' or '?' in Path stops the command before any URL is
        // built.
        if (path != null && path.IndexOfAny(new char[] {'*', '?' })  > -1)
        {
          throw new ApplicationException("Path cannot contain wildcard characters.  Specify those in 'pattern'");
        }
        
        StringCollection parms = new StringCollection();
        // The order is fixed: cmd, queue, recurse, stream, path, pattern, match. For example,
        // queue "q1", path "C:\logs" and Pattern "*.log" give
        // "cmd=add&queue=q1&path=C:\logs&pattern=*.log".
        parms.Add("cmd=add");
      
        if (QueueName != null)
          parms.Add(String.Format("queue={0}", QueueName));
        if (Recurse != null)
          parms.Add(String.Format("recurse={0}", Recurse));
        if (Stream != null)
          parms.Add(String.Format("stream={0}", Stream));
        if (Path != null)
          parms.Add(String.Format("path={0}", Path));
        if (Pattern != null)
          parms.Add(String.Format("pattern={0}", Pattern));
        if (Match != null)
          parms.Add(String.Format("match={0}", Match));
        
        // Like Audit, a reused instance does not accumulate duplicate parameters.
        AppendToUrlFormat(CollectionUtils.Join(parms, "&"));
        
        base.BeforeExecute();
      }
    }
    
    /// <summary>
    /// An Audit for the w32fileagent auditor: it runs a queue through "cmd=run" and saves the
    /// result under the w32files alias.
    /// </summary>
    public class DownloadQueue : Audit
    {
      public DownloadQueue()
      {
        Auditor = "w32fileagent";
      }

      /// <summary>
      /// Contains finds these fixed instances by reference on later runs; queueParameter's Value is
      /// refreshed from QueueName each time.
      /// </summary>
      private Parameter cmdParameter = new Parameter("cmd", "run");
      private Parameter queueParameter = new Parameter("queue", null);

      private string queueName;
      [XmlAttribute("queue")]
      public string QueueName
      {
        get { return this.queueName; }
        set { this.queueName = value; }
      }

      protected override void BeforeExecute()
      {
        Variables["auditoralias"] = "w32files";
        // Only the local file name switches to the alias, giving
        // "{hostauditpath}w32files.xml{compression}"; the URL still uses {auditor}. After the
        // first run the placeholder is gone, so this Replace changes nothing.
        LocalFormat = LocalFormat.Replace("{auditor}", "{auditoralias}");

        if (Parameters == null)
        {
          Parameters = new ParameterCollection();
        }
        // Added to Parameters only once, so repeated execution does not duplicate cmd and queue.
        queueParameter.Value = QueueName;
        if (!Parameters.Contains(cmdParameter)) Parameters.Add(cmdParameter);
        if (!Parameters.Contains(queueParameter)) Parameters.Add(queueParameter);

        // Must come after the parameters are added, because Audit.BeforeExecute builds the query
        // from Parameters.
        base.BeforeExecute();
      }
    }

    /// <summary>
    /// Clears a queue on the agent. The constructor leaves UrlFormat unset, and BeforeExecute
    /// assigns it.
    /// </summary>
    public class ClearQueue : WebClientGetCommand
    {
      public readonly string DefaultUrlFormat = 
        "{scheme}://{host}:{port}/w32fileagent.xml{compression}?cmd=clear";
      
      public ClearQueue()
      {
      }
      
      private string queueName;
      public string QueueName
      {
        get { return this.queueName; }
        set { this.queueName = value; }
      }

      protected override void BeforeExecute()
      {
        // Reset from the default on every run, so repeated execution does not grow the URL.
        UrlFormat = DefaultUrlFormat;
        if (QueueName != null)
        {
          // For example, QueueName "q1" gives
          // ".../w32fileagent.xml{compression}?cmd=clear&queue=q1"; with no name only cmd=clear is
          // sent.
          UrlFormat += String.Format("&queue={0}", QueueName);
        }
        base.BeforeExecute();
      }
    }
  }
}
