/*
 * Serializable entity holding an ID, a Name and a read-only Test value; the parameterless
 * constructor chains to the three-argument one with int.MinValue and empty strings.
 */
using System;
namespace Evrerex.Office.SharePointOutlookConnector.BLL.Entities
{
[Serializable()]
public class EUTest
{
private int _id;
private string _name;
    public EUTest()
        :
            this(int.MinValue, string.Empty, string.Empty)
        { }
        /// <summary>
        /// This initializer runs before either constructor body, which then overwrites it.
        /// </summary>
        private string test = string.Empty;

    public EUTest(int id, string name, string test)
    {
        this.ID = id;
        this.Name = name;
        this.test = test;
    }

public int ID
{ get
{ return _id; }
set
{ _id = value; }
}

public string Name
{ get
{ return _name;}
set{ _name = value; }
        }

public string Test
        {
            get { return test; }
        }
    }
}
