using System;
using System.Collections.ObjectModel;
using System.Xml;
using ZalriLor.Interfaces;

namespace BDataManager
{
	/// <summary>
	/// Classe qui permet de stocker une liste de commande.
	/// </summary>
	public class Commands : KeyedCollection<string, Command>, IXMLSupport
	{
		#region Variables
		//Mot de passe du fichier de connexion.
		private string supportPassword = null;

		//Données de connexion du fichier de connexion.
		private BDataManager.ConnectionData supportConnectionData = null;

		#endregion

		#region Constructeur

		/// <summary>
		/// Le constructeur de la classe Commands.
		/// </summary>
		public Commands()
			: base(null)
		{
		}

		#endregion

		#region propriétés
		/// <summary>
		/// Permet de passer uniquement le mot de passe du fichier connexion qui est déjà ouvert.
		/// </summary>
		/// <value>Mot de passe.</value>
		public string SupportPassword
		{
			set
			{
				supportPassword = value;
			}
		}

		/// <summary>
		/// Permet de passer les données de connexion du fichier connexion qui est déjà ouvert.
		/// </summary>
		/// <value>Données de connexion.</value>
		public BDataManager.ConnectionData SupportConnectionData
		{
			set
			{
				supportConnectionData = value;
			}
		}
		#endregion

		#region Méthodes protected de KeyedCollection < string, Command >
		/// <summary>
		/// On surcharge la méthode GetKeyForItem pour récupérer le nom de l'objet.
		/// </summary>
		/// <param name="item">Le Command.</param>
		/// <returns>L'identifiant du Command.</returns>
		protected override string GetKeyForItem(Command item)
		{
			// The name is read only when the item is added, so renaming a stored command leaves it
			// under its old key.
			return item.Key;
		}
		#endregion


		#region Méthodes de l'interface IXMLSupport
		/// <summary>
		/// Récupère Commands sous forme de nœud XMl qui peut être intégré à l'arborescence XML globale.
		/// </summary>
		/// <param name="xmlDoc">Le document propriétaire du nœud à créer.</param>
		/// <param name="name">Nom de l'élément qui contiendra toutes les données de la connexion.</param>
		/// <param name="password">Mot de passe de la tablette.</param>
		/// <param name="options">Les options d'enregistrement.</param>
		/// <returns>Le nœud XML représentant l'objet.</returns>
		public XmlElement XMLNodeGet(XmlDocument xmlDoc, string name, string password, int options)
		{
			XmlElement xRet = null;

			try
			{
				// Any exception yields null here, or an element holding only the commands appended
				// before the failure.
				xRet = xmlDoc.CreateElement(name);

				foreach (Command cm in this)
				{
					xRet.AppendChild(cm.XMLNodeGet(xmlDoc, Resource1.OneB + "9", password, options));
				}
			}
			catch (Exception)
			{
			}

			return xRet;
		}

		/// <summary>
		/// Cette fonction permet de transformer le node xml passé en paramètre en objet si possible.
		/// </summary>
		/// <param name="node">Le noeud pour nourrir l'instance.</param>
		/// <param name="password">Mot de passe de la tablette si besoin. Peut etre null si le mot de passe est stocké dans le parametres généraux strlPassword.</param>
		/// <param name="options">Options des mots de passes.</param>
		/// <returns>Vrai ou faux.</returns>
		public Boolean XMLNodeSet(XmlNode node, string password, int options)
		{
			bool bRet = false;
			
			try
			{
				// Existing commands are dropped first, so the collection holds only what this node
				// yields.
				this.Clear();

				foreach (XmlNode cmdNode in node.ChildNodes)
				{
					try
					{
						// Each command receives the open connection file's password and data as
						// they stand now, so both setters must run before this call.
						Add(new Command(cmdNode, password, options, supportPassword, supportConnectionData));
					}
					catch (Exception)
					{
						// A failing child node, including one whose name duplicates an earlier
						// command, empties the collection and stops the loading.
						this.Clear();
						throw;
					}
				}

				// True is returned only when every child node was loaded.
				bRet = true;
			}
			catch (Exception)
			{/*Fail to load the file*/}

			return bRet;
		}
		#endregion
	}
}
