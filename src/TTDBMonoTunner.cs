/*
 * Component holding a table name and a Row, set together through SetDataSource or one at a time
 * through properties backed by the same fields.
 */
using UnityEngine;
using Tuner.Data;
using Tuner;

public class TTDBMonoTunner : MonoBehaviour {
	Row m_TDLine;
	string m_TableName;
	public Row TDLine {
		get {
			return m_TDLine;
		}

		set {
			m_TDLine = value;
		}
	}

	public string TableName {
		get {
			return m_TableName;
		}

		set {
			m_TableName = value;
		}
	}

	public void SetDataSource(string tableName, Row line) {
		m_TableName = tableName;
		m_TDLine = line;
	}
}
