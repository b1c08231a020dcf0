/*
 * JSON-mapped to-do record. ToString joins the id, text and completion flag with commas; a null Id
 * gives an empty first field.
 */
using System;
using Newtonsoft.Json;


public class ToDoItem
{
    public Guid? Id { get; set; }

    [JsonProperty(PropertyName = "text")]
    public string Text { get; set; }

    [JsonProperty(PropertyName = "complete")]
    public bool Complete { get; set; }

    public override string ToString()
    {
        return this.Id + "," + this.Text + "," + this.Complete;
    }
}
