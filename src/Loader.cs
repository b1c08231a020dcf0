/*
 * Reads XML into T or List<T> with XmlSerializer and writes them back to files. Objects and lists
 * come either from a TextAsset loaded through Resources.Load or from the text of a WWWCacher
 * result, and LoadFromString parses a raw XML string. List reading and writing register every
 * subclass of T found in T's assembly, so derived elements can be read and written in a list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using System.Reflection;

public class Loader<T> where T : class{
	#region Methods
	public T Load(string resourceName , bool forceResource = false){
		forceResource = true; 
		if(!forceResource){
			T result = LoadFromCache(resourceName);
			if(result != null){
				return result;
			}
		} 
		return LoadFromResources(resourceName);
	}
	public List<T> LoadList(string resourceName , bool forceFromResource = false){
		forceFromResource = true; 
		if(forceFromResource){
			return LoadListFromResources(resourceName);
		} 
		return LoadListFromCache(resourceName) ?? LoadListFromResources(resourceName);
	}
	
	List<T> LoadListFromResources(string resourceName){
		// Resources.Load takes the name without extension; if nothing is found or the asset is not
		// a TextAsset, text is null and text.bytes throws.
		UnityEngine.Object docs =Resources.Load(resourceName);
		TextAsset text = docs as TextAsset;
		using(Stream stream = new MemoryStream(text.bytes)){
		    // Extra types are each type in T's assembly that is assignable to T, other than T
		    // itself, so list entries of derived classes marked with xsi:type can be deserialized.
		    Type[] arrType = typeof(T).Assembly.GetTypes().Where(t => t != typeof(T) && typeof(T).IsAssignableFrom(t)).ToArray<Type>();
			XmlSerializer xs = new XmlSerializer(typeof(List<T>), arrType);
			return (List<T>)xs.Deserialize(stream);
		}
	}
	List<T> LoadListFromCache(string resourceName){
		// The cache key is the resource name with .xml appended, unlike the Resources path.
		WWW docs = WWWCacher.GetResult(resourceName + ".xml", true);
		
		if(docs == null){
			Debug.Log("www object not found ");
			// Null reports a cache miss to the caller.
			return null;
		}
		
		
		using(TextReader stream = new StringReader(docs.text)){
			Type[] arrType = typeof(T).Assembly.GetTypes().Where(t => t != typeof(T) && typeof(T).IsAssignableFrom(t)).ToArray<Type>();
			XmlSerializer xs = new XmlSerializer(typeof(List<T>), arrType);
			return (List<T>)xs.Deserialize(stream);
		}
	}
	T LoadFromResources(string resourceName){
		UnityEngine.Object docs =Resources.Load(resourceName);
		TextAsset text = docs as TextAsset;
		using(Stream stream = new MemoryStream(text.bytes)){
			XmlSerializer xs = new XmlSerializer(typeof(T));
			return (T)xs.Deserialize(stream);
		}
	}
	T LoadFromCache(string resourceName){
		WWW docs = WWWCacher.GetResult(resourceName+".xml", true);
		if(docs == null){
			// Null here lets Load go on to the Resources path.
			return null;
		}
		return LoadFromString(docs.text);
	}
	public T LoadFromString(string xmlString){
		 
		using(TextReader stream = new StringReader(xmlString)){
			XmlSerializer xs = new XmlSerializer(typeof(T));
			return (T)xs.Deserialize(stream);
		}
		
	}
	public void Save(T data , string fileName){
		XmlSerializer xs = new XmlSerializer(typeof(T));
		// FileMode.Create makes the file or truncates an existing one; a relative name resolves
		// against the process working directory.
		using(Stream fileStream = new FileStream(fileName, FileMode.Create)){
			xs.Serialize(fileStream ,data);
		}
	}
	public void SaveList(List<T> data , string fileName){
		Type[] arrType = typeof(T).Assembly.GetTypes().Where(t => t != typeof(T) && typeof(T).IsAssignableFrom(t)).ToArray<Type>();
		XmlSerializer xs = new XmlSerializer(typeof(List<T>), arrType);
		// FileMode.Create truncates an existing file, as Save does.
		using(Stream fileStream = new FileStream(fileName, FileMode.Create)){
			xs.Serialize(fileStream ,data);
		}
	}
	#endregion //Methods
}
