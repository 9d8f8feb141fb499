// Run by Mono's C# shell from Dictionary.targets: makes the SQLite dictionary DIC from the text TEXT
// (line 1: the dictionary's name; then one entry a line: the word, a tab, its article).
string dic = System.Environment.GetEnvironmentVariable("DIC").Replace('\\', '/');
string[] lines = System.IO.File.ReadAllLines(System.Environment.GetEnvironmentVariable("TEXT").Replace('\\', '/'));
System.IO.File.Delete(dic);
var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + dic);
connection.Open();
var command = connection.CreateCommand();
command.CommandText = "create table dictionary_description(name text); create table dictionary(original_word text, translation text); create index original_word_index on dictionary(original_word)";
command.ExecuteNonQuery();
command.CommandText = "insert into dictionary_description(name) values(@name)";
command.Parameters.AddWithValue("@name", lines[0]);
command.ExecuteNonQuery();
command.CommandText = "insert into dictionary(original_word, translation) values(@word, @translation)";
for (int i = 1; i < lines.Length; i++)
{
	string[] entry = lines[i].Split('\t');
	command.Parameters.Clear();
	command.Parameters.AddWithValue("@word", entry[0]);
	command.Parameters.AddWithValue("@translation", entry[1]);
	command.ExecuteNonQuery();
}
connection.Close();
