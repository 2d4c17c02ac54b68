/*
 * Holds one file's name, model name and status as strings, all set by the constructor.
 */
namespace cc_batch.Helper
{
	public class FileValues
	{
		public string fileName { get; set; }
		public string modelName { get; set; }
		public string fileStatus { get; set; }

		public FileValues(string FileName, string ModelName, string FileStatus)
		{
			this.fileName = FileName;
			this.modelName = ModelName;
			this.fileStatus = FileStatus;
		}
	}
}
